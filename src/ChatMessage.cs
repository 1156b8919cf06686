/// <summary>
/// One chat message: sender nick, message text, company name, hash and two date strings.
/// </summary>
public struct ChatMessage {
  public string nick;
  public string message;
  public string company_name;
  public string hash;
  public string date;
  public string created_at;
}
