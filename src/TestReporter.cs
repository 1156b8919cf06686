/*
 * Produces a stream of test log messages in Unity, from the main thread and from a background
 * thread, and draws a small centered menu while the Reporter overlay is hidden. Start writes one
 * long multi-line message and repeated identical messages, lays out the on-screen rectangles and
 * then starts the worker thread. Update spreads numbered messages over frames and logs once per
 * second. OnGUI reads the Reporter found in Start for its show flag and fps. OnDestroy aborts the
 * worker.
 */
using UnityEngine;
using System.Threading;

public class TestReporter : MonoBehaviour {

	public int logCount = 100;
	public int logThreadCount = 100;
	public bool logFromThisThread = true;

	private int counter = 0;
	private Reporter reporter;
	private GUIStyle wordWrapStyle;

	Rect btnTrsfRect;
	Rect uiAreaRect;
	Rect pushButtonRect;
	Rect pushButtonRect2;
	Rect pushButtonRect3;
	Rect pushButtonRect4;

	Thread thread1;
	float oneSecTimer = 0.0f;

	void threadLogTest()
	{
		// Each iteration writes one log, one warning and one error off the main thread, so a
		// logThreadCount of 100 gives 300 messages.
		for (int i = 0; i < logThreadCount; ++i)
		{
			Debug.Log("Test Log from Thread");
			Debug.LogWarning("Test Warning from Thread");
			Debug.LogError("Test Error from Thread");
		}
	}

	void Update ()
	{
		// counter persists across frames, so at most 10 numbered triples are written per frame;
		// with logCount 100 that is 300 messages over 10 frames.
		for (int i = 0; counter < logCount && i < 10; ++i, ++counter)
		{
			Debug.Log("Test Log " + counter);
			Debug.LogError("Test LogError " + counter);
			Debug.LogWarning("Test LogWarning " + counter);
		}

		oneSecTimer += Time.deltaTime;
		if (oneSecTimer >= 1.0f)
		{
			// Resetting to zero rather than subtracting one second drops any time past the second.
			oneSecTimer = 0.0f;
			Debug.Log("One Second Passed");
		}
	}
	
	void Start ()
	{
		// Keeps the player running while unfocused, so Update keeps logging.
		Application.runInBackground = true;
		reporter = FindObjectOfType(typeof(Reporter)) as Reporter;
		Debug.Log("test long text sdf asdfg asdfg sdfgsdfg sdfg sfgsdfgsdfg sdfg sdf gsdfg sfdg sf gsdfg sdfg asdfg sdfgsdfg sdfg sdf gsdfg sfdg sf gsdfg sdfg asdfg sdfgsdfg sdfg sdf gsdfg sfdg sf gsdfg sdfg asdfg sdfgsdfg sdfg sdf gsdfg sfdg sf gsdfg sdfg asdfg sdfgsdfg sdfg sdf gsdfg sfdg sf gsdfg sdfg asdfg ssssssssssssssssssssssasdf asdf asdf asdf adsf \n dfgsdfg sdfg sdf gsdfg sfdg sf gsdfg sdfg asdfasdf asdf asdf asdf adsf \n dfgsdfg sdfg sdf gsdfg sfdg sf gsdfg sdfg asdfasdf asdf asdf asdf adsf \n dfgsdfg sdfg sdf gsdfg sfdg sf gsdfg sdfg asdfasdf asdf asdf asdf adsf \n dfgsdfg sdfg sdf gsdfg sfdg sf gsdfg sdfg asdfasdf asdf asdf asdf adsf \n dfgsdfg sdfg sdf gsdfg sfdg sf gsdfg sdfg asdf");
		wordWrapStyle            = new GUIStyle();
		wordWrapStyle.alignment  = TextAnchor.MiddleCenter;
		wordWrapStyle.normal.textColor = Color.white;
        wordWrapStyle.wordWrap       = true;

		// Together with the loop below, this writes 20 identical copies of each of the three
		// texts.
		for (int i = 0; i < 10; ++i)
		{
			Debug.Log("Test Collapsed log");
			Debug.LogWarning("Test Collapsed Warning");
			Debug.LogError("Test Collapsed Error");
		}

		for (int i = 0; i < 10; ++i)
		{
			Debug.Log("Test Collapsed log");
			Debug.LogWarning("Test Collapsed Warning");
			Debug.LogError("Test Collapsed Error");
		}

		// The rectangles are computed once from the screen size at Start. Each is 240 wide and
		// centered horizontally; on a 1920x1080 screen pushButtonRect starts at (840, 490).
		uiAreaRect = new Rect(Screen.width/2 -120, Screen.height / 2 - 225, 240, 50);
        btnTrsfRect = new Rect(Screen.width / 2 - 120, Screen.height / 2 - 175, 240, 100);
        
        pushButtonRect = new Rect(Screen.width / 2 - 120, Screen.height / 2 - 50, 240, 50);
        pushButtonRect2 = new Rect(Screen.width / 2 - 120, Screen.height / 2, 240, 50);
        pushButtonRect3 = new Rect(Screen.width / 2 - 120, Screen.height / 2 + 50, 240, 50);
        pushButtonRect4 = new Rect(Screen.width / 2 - 120, Screen.height / 2 + 100, 240, 50);

		thread1 = new Thread(threadLogTest);
		thread1.Start();
	}

	void OnGUI()
	{
		// Nothing is drawn when no Reporter was found or its overlay is showing. The null test
		// also guards reporter.fps below.
		if (!reporter || reporter.show) return;

		GUI.Label(uiAreaRect, "Draw circle on screen to show logs", wordWrapStyle);
        GUI.Label(btnTrsfRect, "To use Reporter just create reporter from reporter menu at first scene your game start", wordWrapStyle);

        if (GUI.Button(pushButtonRect, "Load ReporterScene"))
		{
			UnityEngine.SceneManagement.SceneManager.LoadScene("ReporterScene");
		}
		
		if (GUI.Button(pushButtonRect2, "Load test1"))
		{
			UnityEngine.SceneManagement.SceneManager.LoadScene("test1");
		}
		
		if (GUI.Button(pushButtonRect3, "Load test2"))
		{
			UnityEngine.SceneManagement.SceneManager.LoadScene("test2");
		}

		GUI.Label(pushButtonRect4, "fps : " + reporter.fps.ToString("0.0"), wordWrapStyle);
	}

	void OnDestroy()
	{
		// Stops the worker if it is still logging when this object is destroyed.
		thread1.Abort();
	}
}
