/*
 * Collects debug messages in one shared static string and draws it full-screen with a Clear
 * button, only while Advertisements.Instance.isDebugMessagesOn is set. The first Write creates a
 * holder GameObject carrying this component so that OnGUI runs.
 */
using UnityEngine;

namespace PririNo
{
	// Token: 0x0200006A RID: 106
	public class ScreenWriter : MonoBehaviour
	{
		// Token: 0x040001AE RID: 430
		private static string text;

		// Token: 0x040001AF RID: 431
		private static ScreenWriter DebugMessagesInstance;

		// Token: 0x06000467 RID: 1127 RVA: 0x00014A90 File Offset: 0x00012C90
		public static void Write(object message)
		{
			bool isDebugMessagesOn = Advertisements.Instance.isDebugMessagesOn;
			if (isDebugMessagesOn)
			{
				bool flag = ScreenWriter.DebugMessagesInstance == null;
				if (flag)
				{
					GameObject gameObject = new GameObject();
					gameObject.name = "DebugMessagesHolder";
					ScreenWriter.DebugMessagesInstance = gameObject.AddComponent<ScreenWriter>();
					// Concatenating onto a null string acts as empty, so the first text begins
					// with a newline, and this notice lands before the first message.
					ScreenWriter.text += "\nDebugMessages instance created on DebugMessagesHolder";
				}
				ScreenWriter.text = ScreenWriter.text + "\n" + message.ToString();
			}
		}

		// Token: 0x06000468 RID: 1128 RVA: 0x00014B20 File Offset: 0x00012D20
		private void OnGUI()
		{
			bool isDebugMessagesOn = Advertisements.Instance.isDebugMessagesOn;
			if (isDebugMessagesOn)
			{
				bool flag = ScreenWriter.text != null;
				if (flag)
				{
					GUI.Label(new Rect(0f, 0f, (float)Screen.width, (float)Screen.height), ScreenWriter.text);
					bool flag2 = GUI.Button(new Rect((float)(Screen.width - 100), (float)(Screen.height - 100), 100f, 100f), "Clear");
					if (flag2)
					{
						// Setting null hides both label and button until the next Write, because
						// OnGUI draws only non-null text.
						ScreenWriter.text = null;
					}
				}
			}
		}
	}
}
