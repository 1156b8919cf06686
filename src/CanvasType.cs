/// <summary>
/// Two canvas layers: one drawn below the UI and one above it.
/// </summary>
public enum CanvasType
{
    BelowUI,
    AboveUI,
}
