/*
 * Runs a repeating timed tournament in which the player competes against 29 generated rivals.
 * While a tournament is running, the player earns points from taps, earned money, sold cars and
 * completed tasks. Each rival's final score is fixed when the rivals are generated and split into
 * chunks, each keyed by the fraction of the tournament at which it lands. Start loads the
 * persisted data from Player, seeds the first start date on first launch and starts a
 * once-per-second refresh that switches the button between running, countdown and "Results"
 * states. After results, ApplyEffect moves the league, advances to the next cycle, regenerates the
 * rivals and clears the player's points.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Big_Integer = System.Numerics.BigInteger;
using TMPro;
using DG.Tweening;
using AnalyticsEvents;
using I2.Loc;

public class Tournaments : Singleton<Tournaments>
{
    /// <summary>
    /// One cached wait object is reused on every tick of UpdateUICoroutine instead of allocating a
    /// new one each second.
    /// </summary>
    private readonly WaitForSeconds updateUITime = new WaitForSeconds(1f);
    /// <summary>
    /// Seconds that HideTooltip keeps the tooltip visible.
    /// </summary>
    float tooltipShowTime = 10f;
    public Button button;
    public GameObject buttonGleam;
    public TextMeshProUGUI timeLeft;
    public Image cup;
    public GameObject tooltip;
    public TextMeshProUGUI tooltipText;

    public const int startLeague = 10;

    /// <summary>
    /// Added to the button's local position by MoveButton on low-aspect screens.
    /// </summary>
    private readonly Vector3 addedPointsOffset = new Vector3(110f, 80f);
    /// <summary>
    /// GetRandomNick samples this pool, and SetOtherPlayersEarningsOfPoints retries on a repeated
    /// nick, so the pool must hold at least 29 distinct names or that loop cannot finish.
    /// </summary>
    private readonly List<string> randomNicks = new List<string>()
    {
        "RustyPiston",
        "gearbox42",
        "ChromeFox",
        "Velo88",
        "torque77",
        "Sparkplug",
        "Zorvik",
        "Brakelight",
        "Quillo23",
        "drift_owl",
        "Mopzy",
        "Farlo",
        "Kestrin9",
        "OilSlick",
        "Vantor",
        "Hubcap12",
        "PelicanX",
        "zumbo",
        "Trevna",
        "Lugnut",
        "Oktavo",
        "Brimble",
        "Carbu",
        "Wendox",
        "Pixor",
        "Radia5",
        "Yelko",
        "Tarmac",
        "Колесо",
        "Quasar3",
        "Dynamo",
        "Fendr",
        "Cogwise",
        "Zylo",
        "Bumper66",
        "Skarn",
        "Plover",
        "Gravix",
        "Nimbo3",
        "Turbo_Tuk",
        "Wrenchy",
        "Velvo",
        "Orbix",
        "Pumba12",
        "Klaxo",
        "Ventura8",
        "Zippo44",
        "Muffler",
        "Crankly",
        "Stroke2",
        "Axle31",
        "Brisko",
        "Ferrox",
        "Garnu",
        "Hoopla",
        "Idlix",
        "Jetto",
        "Kobalt",
        "Lumo7",
        "Marzo",
        "Nexo19",
        "Opal5",
        "Pistro",
        "Quarto",
        "Rivet",
        "Шестерня",
        "Sprocket",
        "Trundle",
        "Ulmo",
        "Vorko",
        "Wedgie",
        "Xeno8",
        "Yarrow",
        "Zest21",
        "Alloy",
        "Bolto",
        "Clutch",
        "Dipstick",
        "Exhausto",
        "Flywheel",
        "Gasket",
        "Hoodie4",
        "Ignito",
        "Jumper",
        "Kicker",
        "Lever9",
        "Manifold",
        "Nozzle",
        "Octane",
        "Pulley",
        "Мотор45",
        "Quirk",
        "Radiator",
        "Shifter",
        "Throttle",
        "Upshift",
        "Valve",
        "Washer",
        "Xpander",
        "Yoke",
        "Zoomer",
        "Amper",
        "Bezel",
        "Cabrio",
        "Diesel5",
        "IdleCarFactory",
        "Estato",
        "Fuse",
        "Grille",
        "Hatch",
        "Inline6",
        "Jackstand",
        "Kombi",
        "Lowbed",
        "Mirra",
        "Napo",
        "Overdrive",
        "Primer",
        "Quench",
        "Roadie",
        "Sedan",
        "Tundra",
        "Unibody",
        "Vortex",
        "Wheelie",
        "Xtrail",
        "Yawn",
        "Zinc",
        "Coupe9",
        "Bolt_77",
        "Gearo",
        "Pitstop",
        "Redline",
        "Spoiler3",
        "Tacho",
        "Wiper12",
        "Camber",
        "Dashy"
    };

    private TournamentsData tournamentsData;
    private TournamentsOtherPlayersData tournamentsOtherPlayersData;

    /// <summary>
    /// Sorted absolute UTC times at which rival chunks land, rebuilt by
    /// SetDatesOfEarningsPointsByOtherPlayers and consumed by CheckIfOtherPlayerHasEarnedSomePoints
    /// to schedule panel refreshes.
    /// </summary>
    private List<DateTime> otherPlayerEarnedSomePointsAtThisTime = new List<DateTime>();

    private const int playersInTournament = 30;

    private const int leaguesCount = 10;

    private const int lastLeague = 10;

    /// <summary>
    /// OnEarnedMoney integer-divides by this, so 250000 money gives 2 points and anything under
    /// 100000 gives none.
    /// </summary>
    private const int moneyPointsDivider = 100000;

    private const int promotionPlacesCount = 10;

    private const int pointsForTap = 1;

    private const int pointsForSoldCar = 75;

    private const int pointsForCompletedTask = 500;

    private const int bigPointsAmount = 5000000;

    private const int mediumPointsAmount = 1000;

    private const int smallPointsAmount = 100;

    private const int fallPlacesCount = 10;

    /// <summary>
    /// League 10 winner score before jitter; each league closer to 1 multiplies the previous one by
    /// winnerPointsMultiplier, so league 9 lands between about 7019 and 7758.
    /// </summary>
    private const int winnerPointsInLastLeague = 3000;

    private const float winnerPointsMultiplier = 2.46283f;

    /// <summary>
    /// League 10 last-place score before jitter; each higher league multiplies it by 1.947, so
    /// league 9 is near 487.
    /// </summary>
    private const int lastPlacePointsInLastLeague = 250;

    private const float lastPlacePointsMultiplier = 1.947f;

    /// <summary>
    /// GetMoreRandomNumber scales by a random float in this range; the roll happens once at league
    /// 10 and is then compounded, so a whole chain shifts by the same ±5%.
    /// </summary>
    private const float minRandomMultiplier = 0.95f;

    private const float maxRandomMultiplier = 1.05f;

    private const int maxPointsParts = 250;

    /// <summary>
    /// placePower, leaguePower and rewardMultiplier feed GetRewardInCrystals.
    /// </summary>
    private const float placePower = 1.3f;

    private const float leaguePower = 1.25f;

    private const float rewardMultiplier = 1.5f;

    private const double firstTournamentStartHours = 12d;

    private const double tournamentHours = 24d;

    private const double nextTournamentWaitHours = 48d;

    /// <summary>
    /// With Testing.tournamentShorterTime set, every duration is divided by this, e.g. the 24 h run
    /// becomes 0.048 h, about 173 s.
    /// </summary>
    private const double shorterTimeDivider = 500d;

    /// <summary>
    /// timeLeft yoyos between its normal scale and 0.8 of it, taking 1.5 s for each leg.
    /// </summary>
    private const float pulseScale = 0.8f;

    private const float pulseDuration = 1.5f;

    /// <summary>
    /// Cleared only during the wait after a collected reward; TryToShowPanel then shows a tooltip
    /// instead of the panel.
    /// </summary>
    private bool canOpenPanel;

    /// <summary>
    /// The data must be assigned first because UpdateCup reads the league; ResetData runs only when
    /// no first start has been stored.
    /// </summary>
    private void Start()
    {
        tournamentsData = Singleton<Player>.Instance.tournamentsData;
        tournamentsOtherPlayersData = Singleton<Player>.Instance.tournamentsOtherPlayersData;
        UpdateCup();
        if (!tournamentsData.firstStartDateWasSet)
            ResetData();
        StartCoroutine(UpdateUICoroutine());
        SetDatesOfEarningsPointsByOtherPlayers();
        if (Singleton<CameraSettings>.Instance.IsScreenAspectLow())
            MoveButton();
        // Switches the cup to gray when connectivity is lost and back to the league cup when it
        // returns.
        EventManager.AddListener("internetConnectionAvailabilityChanged", UpdateCup);
    }

    private void MoveButton()
    {
        RectTransform rectTransform = button.GetComponent<RectTransform>();
        rectTransform.localPosition = rectTransform.localPosition + addedPointsOffset;
    }

    /// <summary>
    /// Rival keys are fractions 0–1 of the run, so a key of 0.5 in a 24 h run becomes start + 12 h;
    /// sorting lets FirstOrDefault find the earliest future time.
    /// </summary>
    public void SetDatesOfEarningsPointsByOtherPlayers()
    {
        otherPlayerEarnedSomePointsAtThisTime.Clear();
        for (int i = 0; i < tournamentsOtherPlayersData.otherPlayers.Count; ++i)
        {
            TournamentPlayerData otherPlayer = tournamentsOtherPlayersData.otherPlayers[i];
            var percents = otherPlayer.pointsAdded.Keys.ToList();
            for (int j = 0; j < percents.Count; ++j)
                otherPlayerEarnedSomePointsAtThisTime.Add(GetCurrentTournamentStartDateTime().AddHours(percents[j] * tournamentTimeInHours));
        }
        otherPlayerEarnedSomePointsAtThisTime.Sort();
    }

    public void ResetData()
    {
        // The first tournament begins 12 h (or the shortened time) after the first launch; rivals
        // are generated before the dates are rebuilt from them.
        tournamentsData.firstStart = Player.DateTimeUtcNow().AddHours(firstTournamentStartTimeInHours);
        tournamentsData.firstStartDateWasSet = true;
        SetOtherPlayersEarningsOfPoints();
        ResetPlayersPoints();
        Save();
        UpdateUI();
        SetDatesOfEarningsPointsByOtherPlayers();
        UpdateCup();
    }

    /// <summary>
    /// Computes 100000 × 10^(11 − league): 10^6 for league 10 and 10^15 for league 1.
    /// </summary>
    private long GetMoneyDivider()
    {
        return Convert.ToInt64(100000d * Math.Pow(10, 10 - tournamentsData.league + 1));
    }

    /// <summary>
    /// Points count only inside the running window; outside it, every On* method returns without
    /// saving.
    /// </summary>
    public void OnTap()
    {
        if (!IsOn())
            return;
        tournamentsData.tapPoints += 1;
        OnAddedPoints(1);
    }
    
    public void OnEarnedMoney(long money)
    {
        if (!IsOn())
            return;
        long points = money / moneyPointsDivider;
        tournamentsData.moneyPoints += points;
        OnAddedPoints(points);
    }

    public void OnCarWasSold()
    {
        if (!IsOn())
            return;
        tournamentsData.carPoints += pointsForSoldCar;
        OnAddedPoints(pointsForSoldCar);
    }

    public void OnTaskWasCompleted()
    {
        if (!IsOn())
            return;
        tournamentsData.taskPoints += pointsForCompletedTask;
        OnAddedPoints(pointsForCompletedTask);
    }

    /// <summary>
    /// The player's whole score is accumulated under the single time key 0, whereas rival keys are
    /// spread across 0–1. Saving happens after every increment, so each tap writes the data.
    /// </summary>
    private void OnAddedPoints(long points)
    {
        if (!tournamentsData.player.pointsAdded.ContainsKey(0))
            tournamentsData.player.pointsAdded.Add(0, points);
        else
            tournamentsData.player.pointsAdded[0] += points;
        if (Singleton<PanelManager>.Instance.IsPanelVisible(Panel.Tournament))
            Singleton<PanelManager>.Instance.TryToRefreshInformationInPanel(Panel.Tournament);
        Save();
    }

    private void Save()
    {
        Singleton<Player>.Instance.SaveTournaments(tournamentsData);
    }

    private void SaveOtherPlayers()
    {
        Singleton<Player>.Instance.SaveOtherPlayersTournaments(tournamentsOtherPlayersData);
    }

    /// <summary>
    /// The button appears only after the first start. There are three states: running shows a
    /// countdown to the end; waiting after a collected reward shows a countdown to the next start;
    /// a finished tournament whose reward is uncollected shows "Results".
    /// </summary>
    public void UpdateUI()
    {
        button.gameObject.SetActive(Player.DateTimeUtcNow() > tournamentsData.firstStart);
        canOpenPanel = true;
        buttonGleam.SetActive(true);
        if (IsOn())
        {
            timeLeft.text = DisplayedLeftTime.WithoutSquareBracketsAndWithoutZerosOnlyHoursAndMinutes((float)(GetCurrentTournamentStartDateTime().AddHours(tournamentTimeInHours) - Player.DateTimeUtcNow()).TotalSeconds, true);
            StopTextPulseAnimation();
            // Entering a new run clears the previous round's collected flag, which is what later
            // lets an ended run show "Results".
            if (tournamentsData.rewardWasCollected)
            {
                tournamentsData.rewardWasCollected = false;
                Save();
            }
        }
        else if (tournamentsData.rewardWasCollected)
        {
            float seconds = (float)(GetCurrentTournamentStartDateTime() - Player.DateTimeUtcNow()).TotalSeconds;
            // A negative value means this cycle's whole window passed while the flag stayed set,
            // e.g. with the app closed. The cycle is then skipped, and the recursion moves the
            // start 72 h ahead each time until it reaches a current or future start.
            bool waitForNextSeconds = seconds < 0;
            if (waitForNextSeconds)
            {
                tournamentsData.tournamentsPlayed += 1;
                Save();
                UpdateUI();
                return;
            }
            timeLeft.text = DisplayedLeftTime.WithoutSquareBracketsAndWithoutZerosOnlyHoursAndMinutes(seconds, true);
            canOpenPanel = false;
            buttonGleam.SetActive(false);
            StopTextPulseAnimation();
        }
        else
        {
            timeLeft.text = "Results";
            if (!Singleton<PanelManager>.Instance.IsPanelVisible(Panel.Tournament))
                StartTextPulseAnimation();
        }
    }

    public void StopTextPulseAnimation()
    {
        timeLeft.transform.DOKill();
    }

    /// <summary>
    /// UpdateUI calls this every second, so the IsTweening check keeps the tweens from stacking on
    /// the transform.
    /// </summary>
    public void StartTextPulseAnimation()
    {
        if (DOTween.IsTweening(timeLeft.transform))
            return;
        timeLeft.transform.DOScale(new Vector3(pulseScale, pulseScale), pulseDuration).SetLoops(-1, LoopType.Yoyo).SetEase(Ease.Linear);
    }

    private void ResetPlayersPoints()
    {
        tournamentsData.player.pointsAdded.Clear();
        tournamentsData.moneyPoints = 0;
        tournamentsData.tapPoints = 0;
        tournamentsData.carPoints = 0;
        tournamentsData.taskPoints = 0;
    }

    /// <summary>
    /// 29 rivals plus the player make up playersInTournament. A repeated nick undoes the increment
    /// and retries. Rival i+1 gets the place i+1 score, so the first generated rival is the
    /// strongest.
    /// </summary>
    private void SetOtherPlayersEarningsOfPoints()
    {
        tournamentsOtherPlayersData.otherPlayers.Clear();
        for (int i = 0; i < 29; ++i)
        {
            TournamentPlayerData otherPlayer = new TournamentPlayerData();
            otherPlayer.nick = GetRandomNick();
            if (tournamentsOtherPlayersData.otherPlayers.Any(_ => _.nick == otherPlayer.nick))
            {
                --i;
                continue;
            }
            int points = GetPoints(tournamentsData.league, i + 1);
            List<int> divided = DivideNumber(points);
            // Each chunk needs a distinct random fraction key; a repeated float is rolled again.
            while (otherPlayer.pointsAdded.Count < divided.Count)
            {
                float time = UnityEngine.Random.Range(0f, 1f);
                if (otherPlayer.pointsAdded.ContainsKey(time))
                    continue;
                otherPlayer.pointsAdded.Add(time, divided[otherPlayer.pointsAdded.Count]);
            }
            tournamentsOtherPlayersData.otherPlayers.Add(otherPlayer);
        }
        SaveOtherPlayers();
    }

    private string GetRandomNick()
    {
        return randomNicks[UnityEngine.Random.Range(0, randomNicks.Count)];
    }

    /// <summary>
    /// Interpolates linearly from the winner's score at place 1 to the last-place score at place 29
    /// with t = (place − 1) / 28. For example, with unjittered league 10 values 3000 and 250, place
    /// 15 gives t = 0.5, so 1625.
    /// </summary>
    public int GetPoints(int league, int place)
    {
        if (league > 10 || league <= 0)
            throw new Exception("League should be in range 1-" + 10.ToString());
        if (place > 29 || place <= 0)
            throw new Exception("Place should be in range 1-" + 29.ToString());
        int winnerOfLeaguePoints = GetWinnerOfLeaguePoints(league);
        int lastPlaceInLeaguePoints = GetLastPlaceInLeaguePoints(league);
        float t = (place - 1) / 28f;
        return Convert.ToInt32(Mathf.Lerp(winnerOfLeaguePoints, lastPlaceInLeaguePoints, t));
    }

    /// <summary>
    /// Recurses up to league 10 and multiplies back down, rounding at each step. Each call rolls
    /// new jitter, so each rival gets its own roll.
    /// </summary>
    private int GetWinnerOfLeaguePoints(int league)
    {
        if (league == 10)
            return GetMoreRandomNumber(winnerPointsInLastLeague);
        return Convert.ToInt32(GetWinnerOfLeaguePoints(league + 1) * winnerPointsMultiplier);
    }

    private int GetMoreRandomNumber(int standardNumber)
    {
        return Convert.ToInt32(standardNumber * UnityEngine.Random.Range(minRandomMultiplier, maxRandomMultiplier));
    }

    private int GetLastPlaceInLeaguePoints(int league)
    {
        if (league == 10)
            return GetMoreRandomNumber(250);
        return Convert.ToInt32(GetLastPlaceInLeaguePoints(league + 1) * lastPlacePointsMultiplier);
    }

    /// <summary>
    /// Rejection-samples distinct ints in [0, max); the amount &lt; max check keeps the loop able
    /// to finish.
    /// </summary>
    private List<int> GetRandomNumbers(int max, int amount)
    {
        if (amount >= max)
            throw new Exception("Amount of numbers must be smaller than max number");
        List<int> numbers = new List<int>();
        while (numbers.Count < amount)
        {
            int number = UnityEngine.Random.Range(0, max);
            if (!numbers.Contains(number))
                numbers.Add(number);
        }
        return numbers;
    }

    /// <summary>
    /// Produces 250 chunks for any number above 250, otherwise number − 1. Each chunk is the gap
    /// between consecutive sorted cut points, and the last chunk runs from the largest cut up to
    /// number.
    /// </summary>
    private List<int> DivideNumber(int number)
    {
        int parts = 250 < number ? 250 : number - 1;
        List<int> parted = GetRandomNumbers(number, parts);
        parted.Sort();
        List<int> divided = new List<int>();
        for (int i = 0; i < parted.Count - 1; ++i)
            divided.Add(parted[i + 1] - parted[i]);
        divided.Add(number - parted.Last());
        return divided;
    }

    /// <summary>
    /// Each cycle is run plus wait, 72 h normally, so with tournamentsPlayed 2 the start is
    /// firstStart + 144 h.
    /// </summary>
    private DateTime GetCurrentTournamentStartDateTime()
    {
        return tournamentsData.firstStart.AddHours(tournamentsData.tournamentsPlayed * (tournamentTimeInHours + nextTournamentWaitTimeInHours));
    }

    /// <summary>
    /// Remaining fraction times run length, e.g. 0.25 elapsed of 24 h gives 64800 s.
    /// </summary>
    public int GetTournamentTimeLeftInSeconds()
    {
        return Convert.ToInt32((1f - GetTime()) * tournamentTimeInHours * 3600f);
    }

    /// <summary>
    /// The window is inclusive at both ends: start ≤ now ≤ start + run.
    /// </summary>
    public bool IsOn()
    {
        DateTime currentStart = GetCurrentTournamentStartDateTime();
        if (currentStart > Player.DateTimeUtcNow())
            return false;
        return ((Player.DateTimeUtcNow() - currentStart).TotalHours <= tournamentTimeInHours);
    }

    /// <summary>
    /// Fraction of the current run that has elapsed; it is negative before the start and above 1
    /// after the end.
    /// </summary>
    public float GetTime()
    {
        return (float)(Player.DateTimeUtcNow() - GetCurrentTournamentStartDateTime()).TotalHours / (float)tournamentTimeInHours;
    }

    public int GetLeague()
    {
        return tournamentsData.league;
    }

    /// <summary>
    /// Convert.ToUInt64 throws OverflowException on a negative value, so moneyPoints must stay
    /// non-negative.
    /// </summary>
    public Big_Integer GetMoneyPoints()
    {
        return new Big_Integer(Convert.ToUInt64(Math.Floor(tournamentsData.moneyPoints)));
    }

    public long GetCarPoints()
    {
        return tournamentsData.carPoints;
    }

    public long GetTaskPoints()
    {
        return tournamentsData.taskPoints;
    }

    public long GetTapPoints()
    {
        return tournamentsData.tapPoints;
    }

    /// <summary>
    /// Runs for as long as this object is active, driving the button state once per second.
    /// </summary>
    private IEnumerator UpdateUICoroutine()
    {
        while (true)
        {
            UpdateUI();
            yield return updateUITime;
        }
    }

    /// <summary>
    /// The offline message takes precedence over the wait message; the wait text replaces the "/1/"
    /// placeholder with the current countdown. A missing nick leads to nick entry before the panel
    /// can open.
    /// </summary>
    public void TryToShowPanel()
    {
        if (!canOpenPanel || (!Singleton<NoInternetConnection>.Instance.isOnline))
        {
            tooltip.SetActive(true);
            string textKey = !Singleton<NoInternetConnection>.Instance.isOnline ? LocalizationManager.GetTextTranslation("Połącz się z internetem aby wziąć udział w turnieju") : LocalizationManager.GetTextTranslation("Start turnieju za 1 konkuruj z innymi graczami aby zdobyć n").Replace("/1/", timeLeft.text);
            tooltipText.text = textKey;
            StartCoroutine(HideTooltip());
        }
        else 
        {
            if (!Singleton<Player>.Instance.WasNickEntered())
            {
                Singleton<TournamentPanel>.Instance.ShowEnterNickPanel();
            }
            else
            {
                Singleton<TournamentPanel>.Instance.ShowPanel(true);
                // Records the elapsed fraction so GetPreviousTime can later report when the panel
                // was last opened; the coroutine refreshes the panel as rival chunks land.
                StartCoroutine(CheckIfOtherPlayerHasEarnedSomePoints());
                tournamentsData.timeWhenPanelWasShown = GetTime();
                Save();
                StopTextPulseAnimation();
            }
        }
    }

    /// <summary>
    /// Sends the event at most once per cycle, using tournamentsPlayed as the key in sentEvents.
    /// </summary>
    public void TryToSendEvent()
    {
        if (!tournamentsData.sentEvents.Contains(tournamentsData.tournamentsPlayed))
        {
            EventsManagerMethods.OnJoinedTournament(tournamentsData.league);
            tournamentsData.sentEvents.Add(tournamentsData.tournamentsPlayed);
            Save();
        }
    }

    /// <summary>
    /// Summed as BigInteger so that large money points can be added to the long counters.
    /// </summary>
    public Big_Integer GetSumOfPoints()
    {
        return GetMoneyPoints() + (Big_Integer)tournamentsData.tapPoints + (Big_Integer)tournamentsData.carPoints + (Big_Integer)tournamentsData.taskPoints;
    }

    private double firstTournamentStartTimeInHours
    {
        get
        {
            return firstTournamentStartHours / (Singleton<Testing>.Instance.tournamentShorterTime ? shorterTimeDivider : 1d);
        }
    }

    private double tournamentTimeInHours
    {
        get
        {
            return tournamentHours / (Singleton<Testing>.Instance.tournamentShorterTime ? shorterTimeDivider : 1d);
        }
    }

    private double nextTournamentWaitTimeInHours
    {
        get
        {
            return nextTournamentWaitHours / (Singleton<Testing>.Instance.tournamentShorterTime ? shorterTimeDivider : 1d);
        }
    }

    /// <summary>
    /// (11 − league)^1.25 × (31 − place)^1.3 × 1.5: league 10 place 1 gives 1.5 × 83.2 ≈ 125, and
    /// league 1 place 1 about 2220.
    /// </summary>
    public int GetRewardInCrystals(int place)
    {
        double leaguePow = Math.Pow(10 - tournamentsData.league + 1, leaguePower);
        double placePow = Math.Pow(playersInTournament - place + 1, placePower);
        return Convert.ToInt32(1.5 * leaguePow * placePow);
    }

    /// <summary>
    /// League 1 is the top, so promotion decrements. The league and cycle must change before rivals
    /// and dates are rebuilt, because GetPoints reads the league and the dates use the new start.
    /// </summary>
    public void ApplyEffect(TournamentEffect effect)
    {
        tournamentsData.rewardWasCollected = true;
        ++tournamentsData.tournamentsPlayed;
        switch (effect)
        {
            case TournamentEffect.Promotion:
                --tournamentsData.league;
                break;
            case TournamentEffect.Fall:
                ++tournamentsData.league;
                break;
            case TournamentEffect.None:
            default:
                break;
        }
        SetOtherPlayersEarningsOfPoints();
        SetDatesOfEarningsPointsByOtherPlayers();
        ResetPlayersPoints();
        tournamentsData.timeWhenPanelWasShown = 0;
        Save();
        Singleton<TournamentPanel>.Instance.ClearPreviousResults();
        UpdateCup();
    }

    /// <summary>
    /// Places 1–10 promote unless already in league 1, and places 21–30 fall unless already in
    /// league 10; place 15 gives None.
    /// </summary>
    public TournamentEffect GetTournamentEffect(int place)
    {
        if (tournamentsData.league > 1 && place <= 10)
            return TournamentEffect.Promotion;
        if (tournamentsData.league < 10 && place > 20)
            return TournamentEffect.Fall;
        return TournamentEffect.None;
    }

    /// <summary>
    /// Zero means the panel has not been opened since the last ApplyEffect, so half the current
    /// fraction is used instead.
    /// </summary>
    public float GetPreviousTime()
    {
        if (tournamentsData.timeWhenPanelWasShown == 0)
            return GetTime()/2;
        return tournamentsData.timeWhenPanelWasShown;
    }

    /// <summary>
    /// Counts frame time while the tooltip is active and stops early if something else hides it;
    /// after 10 s it hides the tooltip.
    /// </summary>
    IEnumerator HideTooltip()
    {
        float time = 0f;
        while (tooltip.activeInHierarchy)
        {
            time += Time.deltaTime;
            yield return null;
            if (time >= tooltipShowTime)
            {
                tooltip.SetActive(false);
                yield break;
            }
        }
    }

    private void UpdateCup()
    {
        if (!Singleton<NoInternetConnection>.Instance.isOnline)
            cup.sprite = Singleton<TournamentPanel>.Instance.grayCup;
        else
            cup.sprite = Singleton<TournamentPanel>.Instance.GetCup(tournamentsData.league);
    }

    /// <summary>
    /// Totals are keyed by nick. A rival whose nick is already taken, such as one matching the
    /// player, gets trailing spaces until the key is unique, and then all entries are ordered by
    /// descending total.
    /// </summary>
    public Dictionary<string, long> GetResults(float time)
    {
        Dictionary<string, long> results = new Dictionary<string, long>();
        results.Add(Singleton<Player>.Instance.nick, tournamentsData.player.GetSumOfPoints(time));
        var otherPlayers = tournamentsOtherPlayersData.otherPlayers;
        for (int i = 0; i < otherPlayers.Count; ++i)
        {
            TournamentPlayerData playerData = otherPlayers[i];
            string rivalNick = playerData.nick;
            while (results.ContainsKey(rivalNick))
                rivalNick += " ";
            results.Add(rivalNick, playerData.GetSumOfPoints(time));
        }
        results = results.OrderByDescending(_ => _.Value).ToDictionary(_ => _.Key, _ => _.Value);
        return results;
    }

    /// <summary>
    /// Runs while the panel is open, the tournament is on and there are chunk times. It waits until
    /// 1 s past the next future time so that chunk has landed, then refreshes. It ends once no
    /// future time remains.
    /// </summary>
    private IEnumerator CheckIfOtherPlayerHasEarnedSomePoints()
    {
        while (Singleton<PanelManager>.Instance.IsPanelVisible(Panel.Tournament) && IsOn() && otherPlayerEarnedSomePointsAtThisTime.Count > 0)
        {
            DateTime nextPointsTime = otherPlayerEarnedSomePointsAtThisTime.FirstOrDefault(_ => _ > Player.DateTimeUtcNow());
            if (nextPointsTime == default(DateTime))
                yield break;
            double seconds = (nextPointsTime - Player.DateTimeUtcNow()).TotalSeconds;
            yield return new WaitForSeconds((float)seconds + 1);
            if (Singleton<PanelManager>.Instance.IsPanelVisible(Panel.Tournament))
                Singleton<PanelManager>.Instance.TryToRefreshInformationInPanel(Panel.Tournament);
        }
    }

    /// <summary>
    /// Same bookkeeping as opening the panel, without starting the refresh coroutine.
    /// </summary>
    public void SaveTimeWhenPanelWasShown()
    {
        tournamentsData.timeWhenPanelWasShown = GetTime();
        Save();
    }
}
