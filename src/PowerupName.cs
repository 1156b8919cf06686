/// <summary>
/// Five power-up names as string constants, from plane to gnome.
/// </summary>
public static class PowerupName {
	public const string PLANE 			= "Plane";
	public const string FAST_PLANE 		= "Fast plane";
	public const string ROE 		 	= "Roe";
	public const string KITE 		 	= "Kite";
	public const string GNOME 			= "Gnome";
}
