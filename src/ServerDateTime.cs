/// <summary>
/// The server's answer to a time request.
/// </summary>
public class ServerDateTime
{
	public string datetime;
}
