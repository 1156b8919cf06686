/*
 * Loads a company's details from the server, shows an editable description panel and sends the
 * edited text back. ShowPanel first fetches the details, then builds the panel and wires its Save
 * and Cancel buttons. Saving closes the panel before the request finishes, and the local details
 * change only on success. Both requests share the same no-connection and maintenance handlers.
 */
using UnityEngine;
using UnityEngine.UI;

using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

public class CompanyDescription : Singleton<CompanyDescription>
{
    /// <summary>
    /// Assigned only when the panel is built after a successful download, so saving relies on
    /// ShowPanel having finished first.
    /// </summary>
    private InputField description;
    void SaveDescription()
    {
        PanelManager.Instance.ShowOnlyBackgroundForPanel(gameObject);
        
        PanelManager.Instance.TryToClosePanel(Panel.CompanyDescription);

        // The local details copy this same text only after the server reports success.
        ApiManager.Instance.SetCompanyDescription(Player.Instance.company, description.text, OnSuccessfulEnteredOrOnLoadingSavedDescription,
            OnThereIsNoInternetConnection, OnThereIsMaintenance);
    }

    void OnSuccessfulEnteredOrOnLoadingSavedDescription()
    {
        Company.Instance.companyDetails.description = description.text;
        PanelManager.Instance.TryToClosePanel(Panel.Hidden);
    }

    static void OnThereIsNoInternetConnection()
    {
        PanelManager.Instance.TryToClosePanel(Panel.CompanyOptions);
        NoInternetConnection.Instance.OnNoInternetConnection();
    }

    static void OnThereIsMaintenance()
    {
        ProblemWithServer.Instance.TryToShowPanel();
    }

    public void ShowPanel()
    {
        PanelManager.Instance.ShowOnlyBackgroundForPanel(gameObject);

        ApiManager.Instance.GetCompanyDetails(Player.Instance.company, OnSuccessfullyDownloadedCompanyDescription, OnThereIsNoInternetConnection, OnThereIsMaintenance);
    }

    void OnSuccessfullyDownloadedCompanyDescription(JObject response)
    {
        PanelManager.Instance.ShowPanel(gameObject, string.Empty, Background.MediumOrange, Panel.CompanyDescription, false, null, panel =>
        {
            // The whole cached details object is replaced by the response, not just the
            // description.
            Company.Instance.companyDetails = JsonUtility.FromJson<CompanyDetails>(response.ToString());

            description = panel.transform.Find("Description").GetComponent<InputField>();
            description.text = Company.Instance.companyDetails.description;

            panel.transform.Find("Save").GetComponent<Button>().onClick.AddListener(SaveDescription);
            panel.transform.Find("Cancel").GetComponent<Button>().onClick.AddListener(() => PanelManager.Instance.TryToClosePanel(Panel.CompanyDescription));
        }, null, null, null, null, false, false);
    }
}
