/// <summary>
/// Box quantity options for raw materials: one, two or all.
/// </summary>
public enum RawMaterialBoxes
{
    One,
    Two,
    All,
}
