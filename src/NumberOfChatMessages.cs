/// <summary>
/// Holds a single chat message count as an integer field.
/// </summary>
public struct NumberOfChatMessages {
  public int count;
}
