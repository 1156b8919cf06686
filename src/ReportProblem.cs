/*
 * Collects a problem description and email from a panel and sends them, with device details and
 * the save game, through ApiManager, and also files known problems automatically. ShowPanel wires
 * the panel's controls once the panel is built, and SendReport picks a result panel or the
 * no-connection path depending on which callback fires. ReportProblemData from Player keeps the
 * known problems already sent, so these are skipped later.
 */
using Fabric.Crashlytics;
using UnityEngine;
using UnityEngine.UI;

public class ReportProblem : Singleton<ReportProblem>
{
    InputField emailInputField;
    InputField descriptionInputField;

    Button reportProblemButton;

    ReportProblemData REPORTPROBLEMDATA;

    private void Start()
    {
        // Start may also be called early by ReportKnownProblem, so the guard keeps data that is
        // already loaded.
        if (REPORTPROBLEMDATA != null) return;
        REPORTPROBLEMDATA = Player.Instance.reportProblemData;
    }

    public void ShowPanel()
    {
        PanelManager.Instance.ShowPanel(this.gameObject, "Opcje", Background.Large, Panel.ReportProblem, false, null, (GameObject go) => {

            emailInputField = go.transform.Find("Email InputField").GetComponent<InputField>();
            descriptionInputField = go.transform.Find("Description InputField").GetComponent<InputField>();

            // onEndEdit fires when editing finishes, so the send button becomes active only once a
            // non-empty description has been committed.
            descriptionInputField.onEndEdit.AddListener(MessageEdit);

            reportProblemButton = go.transform.Find("Report problem").GetComponent<Button>();
            reportProblemButton.onClick.AddListener(SendReport);

            Button backButton = go.transform.Find("Back").GetComponent<Button>();
            backButton.onClick.AddListener(() =>
            {
                PanelManager.Instance.TryToClosePanel(Panel.ReportProblem);
            });

        });
    }

    void MessageEdit(string message)
    {
        reportProblemButton.interactable = message.Length > 0;
    }

    void SendReport()
    {
        PanelManager.Instance.ShowOnlyBackgroundForPanel(this.gameObject);

        // Fields are joined with single spaces: description, email, OS, device model, then
        // "Version: " and the app version.
        string report = descriptionInputField.text+ " " + emailInputField.text
           + " " + SystemInfo.operatingSystem + " " + SystemInfo.deviceModel + " " + "Version: " + Application.version;

        // The first callback shows the success result, the second closes the panel and runs the
        // no-connection handling, and the third shows the failure result.
        ApiManager.Instance.AddErrorReport(report, SaveGame.GetSaveGameData(), 
           () =>
           {
            Win();
           },
           () =>
           {
            Loss();
           },
           () =>
           {
               ReportProblemResultPanel.Instance.ShowPanel(false);
           });
    }

    private static void Win()
    {
        ReportProblemResultPanel.Instance.ShowPanel(true);
    }

    private static void Loss()
    {
        Singleton<PanelManager>.Instance.TryToClosePanel(Panel.ReportProblem);
        Singleton<NoInternetConnection>.Instance.OnNoInternetConnection();
        Singleton<SettingsPanel>.Instance.TryToDisableReportProblemLoadAndSaveButtons();
    }

    public void ReportKnownProblem(Problem problem)
    {
        if (REPORTPROBLEMDATA == null) Start();

        if (!REPORTPROBLEMDATA.reportedProblems.Contains(problem))
        {
            // This runs on each attempt until the server call succeeds, because the problem is
            // only recorded as sent in the success callback.
            Crashlytics.RecordCustomException(problem.ToString(), string.Empty, string.Empty);
            ApiManager.Instance.AddErrorReport(problem.ToString(), SaveGame.GetSaveGameData(), () =>
            {
                // Marking the problem and saving only on success lets a failed send be retried
                // next time.
                REPORTPROBLEMDATA.reportedProblems.Add(problem);
                Player.Instance.SaveReportProblem(REPORTPROBLEMDATA);
            }, null, null);
        }
    }
}
