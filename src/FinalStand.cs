/*
 * Runs the final production stand: StartRevision begins a timed cycle, and Update advances it
 * using time scaled by a speed multiplier that arrives through an event. When the cycle finishes,
 * the stand becomes Ready, saves, raises the completion event and replays the "Dymek animacja"
 * animation. Each state change is saved through GameDataStore, and Initialize loads the saved
 * fields before applying visibility.
 */
using States;
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class FinalStand : MonoBehaviour
{
    /// <summary>
    /// Awake sets this to the latest instance.
    /// </summary>
    public static FinalStand A;

    public FinalStandCongratsPanel B;

    /// <summary>
    /// Hidden deactivates the GameObject, so Update does not run while hidden.
    /// </summary>
    public StandState AB = StandState.Hidden;

    /// <summary>
    /// Cycle length, compared with the scaled elapsed time in BAB.
    /// </summary>
    public int BB;

    public bool AAB = false;

    public float BAB = 0.0f;

    private int speedMultiplier = 1;

    public Animator BBB;

    public TextMeshProUGUI AAAB;

    private void Awake()
    {
        A = this;
    }

    // Use this for initialization
    void Start()
    {
        EventManager.AddListener("Speed:multiplierChanged", new UnityEngine.Events.UnityAction<int>(onSpeedMultiplierChanged));
    }

    public void StartRevision()
    {
        // A hidden stand starts no cycle; listeners only receive the completion event.
        if (AB == StandState.Hidden)
        {
            EventManager.TriggerEvent("FinalStand:productionCompleted");
            return;
        }

        SetState(StandState.Production);
        AAB = true;
        save();
        QC.AB.WlaczAnimacje();
    }

    public void SetState(StandState state)
    {
        // An unchanged state skips both the visibility update and the save.
        if (state == AB)
            return;
        AB = state;
        visualizeState(AB);
        save();
    }

    void save()
    {
        GameDataStore.instance.Store(this);
    }

    // Update is called once per frame
    void Update()
    {
        if (!AAB)
            return;

        // For example, with BB = 10 and a multiplier of 2, the cycle ends after about 5 real
        // seconds.
        BAB += Time.deltaTime * speedMultiplier;

        if (BAB >= BB)
        {
            AAB = false;
            BAB = 0;
            SetState(StandState.Ready);
            // SetState saves only when the state changes, so this save stores the reset AAB and
            // BAB even if the stand was already Ready.
            save();
            EventManager.TriggerEvent("FinalStand:productionCompleted");
            QC.AB.WylaczAnimacje();
            if (!BBB.gameObject.activeInHierarchy)
                BBB.gameObject.SetActive(true);
            if (!BBB.enabled)
                BBB.enabled = true;
            // The Animator's object and component are turned back on first, and the normalized
            // time of 0 restarts the animation.
            BBB.Play("Dymek animacja", -1, 0f);
        }
    }

    public void Initialize()
    {

        // Load must fill AB before its visibility is applied.
        GameDataStore.instance.Load(this);
        visualizeState(AB);
    }

    void visualizeState(StandState state)
    {
        if (state == StandState.Hidden)
        {
            gameObject.SetActive(false);
        }
        else
        {
            gameObject.SetActive(true);
        }
    }

    public void Build()
    {
        SetState(StandState.Ready);
        B.Show();
        save();
        Samouczek.Instance.WlaczSamouczek("Brawo! \n Zbudowałeś całą linię produkcyjną. Spróbuj wyprodukować swój pierwszy samochód. \n Pamiętaj, aby pilnować stan surowców na każdym stanowisku!", 12);
    }

    private void onSpeedMultiplierChanged(int value)
    {
        speedMultiplier = value;
    }
}
