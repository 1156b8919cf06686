/// <summary>
/// Stores how many company chat messages have been seen, as one integer.
/// </summary>
public struct CompanyChatData {
	public int numberOfSeenMessages;
}
