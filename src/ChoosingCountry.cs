/*
 * Lets the player pick a country from a dropdown panel and saves the choice. Start opens the panel
 * when the player has no country code yet. ShowPanel fetches the country list, PanelManager builds
 * the panel, and InformationInPanel binds its controls, reorders the list, caches code-to-name
 * pairs and fills the dropdown. Dropdown option indices map straight into the countries array, so
 * the array must be reordered before the dropdown is filled. The select button sends
 * countries[currentIndex] to the API, then stores the code locally and runs the callback given to
 * ShowPanel.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json.Linq;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class ChoosingCountry : Singleton<ChoosingCountry>
{
    [SerializeField] private Dropdown _dropdown;
    [SerializeField] private Image checkMark;
    [SerializeField] private Button selectCountryButton;

    private ScrollRect _scrollRect;

    private CountriesNamesData countriesNamesData;

    private Country[] countries;

    private bool wasCountryChosen;

    private int currentIndex;

    private UnityAction firstLoadCallback;
    private float scrollPostion = 1;

    private readonly List<string> countriesOrder = new List<string>
    {
        "United States",
        "United Kingdom",
        "Poland",
        "Germany",
        "Brazil",
        "India",
        "Russia",
        "Netherlands",
        "Turkey",
        "Spain"
    };

    /// <summary>
    /// Entries with any of these names are stripped from the final list by
    /// RemoveIncorrectCountryNames.
    /// </summary>
    private readonly List<string> incorrectCountryNames = new List<string> {"CountryName", "RU", string.Empty};

    private void Start()
    {
        countriesNamesData = Singleton<Player>.Instance.countriesNamesData;
        if (!WasCountrySelected())
        {
            ShowPanel(null);
        }
    }

    /// <summary>
    /// Removes only the first entry matching each listed name, so a name occurring twice leaves one
    /// copy behind.
    /// </summary>
    public void RemoveIncorrectCountryNames(List<Country> countries)
    {
        foreach (var incorrectCountryName in incorrectCountryNames)
        {
            if (countries.Any(x => x.country_name == incorrectCountryName))
            {
                countries.Remove(countries.First(x => x.country_name == incorrectCountryName));
            }
        }
    }

    /// <summary>
    /// Builds the head block of priority countries, then appends every fetched country sorted by
    /// name, so priority countries appear twice: once at the top and again in the full list.
    /// </summary>
    private void ReorderAndSaveCountries()
    {
        var newCountries = new List<Country>();
        foreach (var country in countriesOrder)
        {
            newCountries.Add(countries.First(x => x.country_name == country));
        }

        List<Country> listCountriesInOrder = newCountries.OrderBy(x => x.country_name).ToList();

        var finalCountriesList = new List<Country>();
        finalCountriesList.AddRange(listCountriesInOrder);

        for (int i = 0; i < countries.Length; i++)
        {
            // A name such as "Republic of X" becomes "X" before the alphabetical sort, so it sorts
            // and displays under X.
            countries[i].country_name = countries[i].country_name.Replace("Republic of ", string.Empty);
        }

        var countriesOrderedByName = countries.ToList();
        foreach (var country in countriesOrderedByName.OrderBy(x => x.country_name))
        {
            finalCountriesList.Add(country);
        }

        RemoveIncorrectCountryNames(finalCountriesList);
        // "Other" is moved to index countriesOrder.Count; with ten priority names it sits at index
        // 10, right after the head block.
        if (countries.Any(x => x.country_name == "Other"))
        {
            var other = finalCountriesList.First(x => x.country_name == "Other");
            finalCountriesList.Remove(other);
            finalCountriesList.Insert(countriesOrder.Count, other);
        }

        countries = finalCountriesList.ToArray();

        foreach (var country in countries)
        {
            // Only codes not yet cached are added, so a name cached earlier is kept even if the
            // server now returns a different one.
            if (!countriesNamesData.names.ContainsKey(country.country_code))
            {
                countriesNamesData.names.Add(country.country_code, country.country_name);
            }
        }

        Singleton<Player>.Instance.SaveCountry(countriesNamesData);
    }

    private void AddCountriesToDropdown()
    {
        _dropdown.options.Clear();
        foreach (Country country in countries)
        {
            _dropdown.options.Add(new Dropdown.OptionData(country.country_name,
                Singleton<Flags>.Instance.GetCountryFlag(country.country_code)));
        }
    }

    public string GetCountryName(string contryKey)
    {
        // Throws KeyNotFoundException when the code isn't cached; the dictionary keys are country
        // codes.
        return countriesNamesData.names[contryKey];
    }

    public bool WasCountryNameSaved(string countryName)
    {
        return countriesNamesData.names.ContainsKey(countryName);
    }

    public bool AreCountryNamesAvailable()
    {
        return countriesNamesData.names.Count > 0;
    }

    /// <summary>
    /// Fills the name cache without opening the panel; the callback runs only on success, while
    /// network and server failures go to their own handlers.
    /// </summary>
    public void AddCountryNames(UnityAction callback)
    {
        Singleton<ApiManager>.Instance.GetCountries(x =>
            {
                // The API returns a bare JSON array, which JsonUtility cannot parse at top level,
                // so it is wrapped in an object whose field matches arrayOfCountries.
                countries = JsonUtility.FromJson<Countries>("{\"arrayOfCountries\":" + x + "}").arrayOfCountries;
                ReorderAndSaveCountries();
                callback();
            }, () => { Singleton<NoInternetConnection>.Instance.OnNoInternetConnection(); },
            () => { Singleton<ProblemWithServer>.Instance.TryToShowPanel(); });
    }

    public bool WasCountrySelected()
    {
        return !string.IsNullOrEmpty(Singleton<Player>.Instance.countryCode);
    }

    private void OnCountryWasSelected(int countryIndex)
    {
        currentIndex = countryIndex;

        // Runs once per panel opening: the first pick shifts the caption 100 units right, makes
        // the caption image opaque, shows the checkmark and enables the select button, which stays
        // disabled until then.
        if (!wasCountryChosen)
        {
            wasCountryChosen = true;
            var captionOffset = 100f;
            _dropdown.captionText.gameObject.GetComponent<RectTransform>().anchoredPosition +=
                new Vector2(captionOffset, 0f);
            _dropdown.captionImage.gameObject.GetComponent<Image>().color = new Color(1f, 1f, 1f, 1f);
            checkMark.enabled = true;
            selectCountryButton.interactable = true;
        }
    }

    private void AddDropdownEvent()
    {
        EventTrigger.Entry entry = new EventTrigger.Entry
        {
            eventID = EventTriggerType.PointerClick
        };
        entry.callback.AddListener(data => { ResetDropdownPostion(); });
        _dropdown.GetComponent<EventTrigger>().triggers.Add(entry);
    }

    private void ResetDropdownPostion()
    {
        // On each click the row at child index countriesOrder.Count gets its "Line" object
        // enabled; Find returns null if the list isn't open yet.
        _dropdown.transform.Find("Dropdown List/Viewport/Content").GetChild(countriesOrder.Count).Find("Line")
            .gameObject.SetActive(true);
        RememberDropdownPostion();
    }

    private void RememberDropdownPostion()
    {
        // Restores the saved scroll position, initially 1, the top in ScrollRect terms. Removing
        // old listeners first keeps a single save listener per opening.
        _scrollRect = _dropdown.transform.Find("Dropdown List").GetComponent<ScrollRect>();
        _scrollRect.verticalNormalizedPosition = scrollPostion;
        _scrollRect.onValueChanged.RemoveAllListeners();
        _scrollRect.onValueChanged.AddListener(SaveVerticalNormalizedPosition);
    }

    private void SaveVerticalNormalizedPosition(Vector2 value)
    {
        scrollPostion = _scrollRect.verticalNormalizedPosition;
    }

    public void ShowPanel(UnityAction callback)
    {
        // Start passes null; OnSelectCountryButton runs this callback only after a successful
        // save. The reset flag lets the next first selection re-enable the UI.
        firstLoadCallback = callback;
        wasCountryChosen = false;
        Singleton<PanelManager>.Instance.ShowOnlyBackgroundForPanel(gameObject);
        Singleton<ApiManager>.Instance.GetCountries(
            x =>
            {
                countries = JsonUtility.FromJson<Countries>("{\"arrayOfCountries\":" + x + "}").arrayOfCountries;
                Singleton<PanelManager>.Instance.ShowPanel(gameObject, string.Empty, Background.LargeRectangular,
                    Panel.ChoosingCountry,
                    true, Direction.Right, obj => { InformationInPanel(obj); }, null, null, null, null, false, false);
            },
            () => { Singleton<NoInternetConnection>.Instance.OnNoInternetConnection(); },
            () => { Singleton<ProblemWithServer>.Instance.TryToShowPanel(); });
    }

    private void InformationInPanel(GameObject chooseCountryCanvas)
    {
        // The serialized references are replaced by the controls found in the newly built panel
        // instance.
        _dropdown = chooseCountryCanvas.transform.Find("Countries").GetComponent<Dropdown>();
        checkMark = chooseCountryCanvas.transform.Find("Countries/Template/Viewport/Content/Item/Item Checkmark")
            .GetComponent<Image>();
        selectCountryButton = chooseCountryCanvas.transform.Find("Choose Country").GetComponent<Button>();

        AddDropdownEvent();
        // Must precede AddCountriesToDropdown so that option i matches countries[i].
        ReorderAndSaveCountries();
        _dropdown.onValueChanged.AddListener(OnCountryWasSelected);
        AddCountriesToDropdown();
        selectCountryButton.onClick.AddListener(OnSelectCountryButton);
    }

    private void OnSelectCountryButton()
    {
        // The panel closes and only the background shows while the request runs; the player's
        // code, the save file and the menu flag change only on success.
        Singleton<PanelManager>.Instance.TryToClosePanel(Panel.ChoosingCountry);
        Singleton<PanelManager>.Instance.ShowOnlyBackgroundForPanel(gameObject);
        var countryCode = countries[currentIndex].country_code;
        Singleton<ApiManager>.Instance.SavePlayersCountryCode(countryCode, () =>
            {
                Singleton<Player>.Instance.countryCode = countryCode;
                SaveGame.SaveString("countryCode", countryCode, false);
                Singleton<Menu>.Instance.UpdateFlag();
                if (firstLoadCallback != null)
                    firstLoadCallback();
            }, () => { Singleton<NoInternetConnection>.Instance.OnNoInternetConnection(); },
            () => { Singleton<ProblemWithServer>.Instance.TryToShowPanel(); });
    }
}
