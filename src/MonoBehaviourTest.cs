/*
 * Drives a UI slider and percent label that show a set percentage or fill over a timed run, then
 * hide and call back. Show and Hide toggle the object and set the parent CanvasScaler's dynamic
 * pixels per unit. Update advances runs started by RunWithCallback, scaled by a multiplier read
 * from Storehouse at Start and changed by an EventManager event.
 */
using UnityEngine;


public class ProgressBar : MonoBehaviour {

	public UnityEngine.UI.Slider Slider;
	public TMPro.TextMeshProUGUI ProgressText;
	public bool RunProgress = false;
    private bool Showed = false;
    private bool _runProgress = false;
    private float _progressDuration = 0.0f;
    private float _progressTimePassed = 0.0f;
	private UnityEngine.Events.UnityAction callback = null;

    public Sprite ZwiekszacSprite1;
    public Sprite ZwiekszacSprite2;
    public Sprite zmniejszacSprite1;
    public Sprite zmniejszacSprite2;
    public UnityEngine.UI.Image ZwiekszacSprite;
    public UnityEngine.UI.Image zmniejszacSprite;

    private UnityEngine.UI.CanvasScaler Scaler;
	private int _speedMultiplier = 1;
	
    /// <summary>
    /// The speed listener is added only if RunProgress is already true here, and the parent must
    /// carry a CanvasScaler, which Show and Hide use.
    /// </summary>
    void Awake() {
        //Check whether to listen for events or not..
        if (RunProgress)
            EventManager.AddListener("Speed:multiplierChanged", onSpeedMultiplierChanged);

        //Get reference to CanvasScaler
		Scaler = this.gameObject.transform.parent.GetComponent<UnityEngine.UI.CanvasScaler>();
    }
    void Start() {
        _speedMultiplier = Storehouse.Instance.AddSpeedCurve;
    }

    void setProgressPercent (int progressPercent) {
        // Clamps to 0–100, so 130 gives a full slider and "100%".
        progressPercent = Mathf.Max(0, progressPercent);
        progressPercent = Mathf.Min(100, progressPercent);
        Slider.value = (float)progressPercent / 100.0f;

        ProgressText.text = progressPercent.ToString()+"%";
    }

	void onSpeedMultiplierChanged (int newMultiplier) {
		_speedMultiplier = newMultiplier;
	}

    public void Show() {
        if (Showed)
            return;

        Showed = true;

        // Only a bar left empty or full is reset to 0; a partly filled value is kept.
        if (Slider.value == 1.0f || Slider.value == 0.0f)
            setProgressPercent(0);

        this.gameObject.SetActive(true);
		Scaler.dynamicPixelsPerUnit = 1400.0f;
    }

	public void Hide() {
        if (!Showed)
            return;

        Showed = false;
        this.gameObject.SetActive(false);
		Scaler.dynamicPixelsPerUnit = 100.0f;
	}

	public void ShowPercent(int percent) {
		Show();
		setProgressPercent(percent);
	}

public void RunWithCallback(UnityEngine.Events.UnityAction callback, float duration) {
        Show();
        _progressDuration = duration;
        this.callback = callback;
        _runProgress = true;
    }
	
    void Update () {
        if (!_runProgress)
            return;

        // Time is scaled by the multiplier: with duration 2 and multiplier 2, 0.5 s gives 1/2, so
        // 50%.
        _progressTimePassed += Time.deltaTime * _speedMultiplier;
        int progressPercent = Mathf.RoundToInt((_progressTimePassed / _progressDuration) * 100.0f);
        setProgressPercent(progressPercent);

        if (progressPercent >= 100) {
            _runProgress = false;
            _progressTimePassed = 0.0f;
            // Hide runs before the callback, so a callback that starts a new run is not hidden
            // again.
            Hide();

            if (callback != null)
                callback();
        }
    }

	public void ZmienSprite2() {
        ZwiekszacSprite.sprite = ZwiekszacSprite2;
        zmniejszacSprite.sprite = zmniejszacSprite2;
        // Restored after 0.125 s by method name, so renaming ZmienSprite1 breaks the restore.
        Invoke("ZmienSprite1", 0.125f);
    }

    void ZmienSprite1() {
        ZwiekszacSprite.sprite = ZwiekszacSprite1;
        zmniejszacSprite.sprite = zmniejszacSprite1;
    }
}
