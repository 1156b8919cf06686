/// <summary>
/// A company member who went bankrupt, as the server's bankrupts route keeps them.
/// </summary>
public class BankruptPlayer
{
    public string nick;
}
