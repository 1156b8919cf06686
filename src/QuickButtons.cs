/// <summary>
/// The quick raw-material buttons of a stand, as the stand's appearance shows and hides them.
/// </summary>
public class QuickButtons : StandQuickButtons
{
    public void Show()
    {
        ShowUp();
    }

    public void Hide()
    {
        Wylacz();
    }
}
