/*
 * Pairs a list of ChatMessage values with a separately stored integer message count.
 */
using System.Collections.Generic;

public struct ChatContainer {
  public List<ChatMessage> messages;
  public int message_count;
}
