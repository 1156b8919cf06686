/// <summary>
/// The gnome that now and then runs across the factory.
/// </summary>
public class GnomePowerup : DefaultPowerup
{
    private void Awake()
    {
        powerupName = PowerupName.GNOME;
    }
}
