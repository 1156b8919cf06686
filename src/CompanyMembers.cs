/*
 * Fetches the company's member list from the server, checks whether the local player still belongs
 * to the company, and if so fills the members panel with one row per member. ShowTab drives the
 * flow: its API callback parses the response into companyMembers, and InformationInPanel then
 * sorts and renders that list. InformationInPanel also compares the fresh list with the nicks
 * remembered in data, posts a mailbox message for each member who left, and saves the result.
 * OnPlayerWasKickedOut and UpdateCompanyMembers edit companyMembers in place, so they expect it to
 * be loaded already.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using I2.Loc;
using TMPro;
using Newtonsoft.Json.Linq;

public class CompanyMembers : Singleton <CompanyMembers>
{

	[HideInInspector]
	public Members companyMembers;

	public CompanyMembersData data;

	private void Start ()
	{
		data = Singleton <Player>.Instance.companyMembersData;
	}

	public void ShowTab (bool refresh = false)
	{
		Singleton <Company>.Instance.selectedTab = CompanyTabs.Members;
		if (!refresh) Singleton <PanelManager>.Instance.ShowEmptyTab (Panel.CompanyMembers);
		Singleton <ApiManager>.Instance.GetCompanyMembers ((JObject response) => {
			companyMembers = JsonUtility.FromJson <Members>(response.ToString ());
			// An empty list means the company no longer exists. A non-empty list without the
			// player's nick means the player was removed. In both cases the panel is closed before
			// the matching Company handler runs.
			if (companyMembers.company_members.Length == 0 || companyMembers.company_members.Any (z => z.nick == Singleton <Player>.Instance.nick) == false) {
				Singleton <PanelManager>.Instance.TryToClosePanel (Panel.CompanyMembers);
				if (companyMembers.company_members.Length == 0) {
					Singleton <Company>.Instance.CompanyWasDissolvedNotByMe ();
				} else {
					Singleton <Company>.Instance.OnBeingKickedOutFromCompany ();
				}
			} else {
				Singleton <PanelManager>.Instance.TryToClosePanel (Panel.CompanyMembers);
				// The callback passed after InformationInPanel marks the tab as loading and
				// reopens it through ShowTab(false), which takes the full-load path again.
				Singleton <PanelManager>.Instance.ShowPanel (gameObject, "Spółka", Background.Blur, Panel.CompanyMembers, refresh, Direction.Left, (GameObject panel) => InformationInPanel (panel), (GameObject _) => {
					Singleton <Company>.Instance.tabIsLoadingInformation = true;
					Singleton <PanelManager>.Instance.TryToClosePanel (Panel.CompanyMembers);
					ShowTab (false);
				}, null, () =>
				{
					Singleton <TakingOverCompany>.Instance.OnCompanyMembersTabWasShown ();
				}, null, false, false);
				Singleton <Company>.Instance.tabIsLoadingInformation = false;
				// Only a refresh also re-fetches the company upgrades.
				if (refresh) Singleton <CompanyUpgrades>.Instance.GetCompanyUpgrades ();
			}
		}
		,
		() => {
			Singleton <PanelManager>.Instance.TryToClosePanel (Panel.CompanyMembers);
			Singleton <NoInternetConnection>.Instance.OnNoInternetConnection ();
		}
		,
		() => {
			Singleton <PanelManager>.Instance.TryToClosePanel (Panel.CompanyMembers);
			Singleton <ProblemWithServer>.Instance.TryToShowPanel ();
		});
	}

	public void OnPlayerWasKickedOut(string nick)
	{
		System.Collections.Generic.List <Member> list = System.Linq.Enumerable.ToList(companyMembers.company_members);
		// First throws if no member has this nick, and that happens before data.members or the
		// saved data is touched.
		list.Remove (System.Linq.Enumerable.First(list, z => z.nick == nick));
		companyMembers.company_members = list.ToArray ();

		data.members.Remove (nick);

		Singleton <Player>.Instance.SaveCompanyMembers (data);
	}

	public void UpdateCompanyMembers (string nick, MemberRank memberRank)
	{
		// The rank is stored as the enum's name string, the same form that Member.GetRank
		// presumably reads. First throws if the nick is absent.
		System.Linq.Enumerable.First (companyMembers.company_members, _ => _.nick == nick).rank = memberRank.ToString (); 
	}

	public void TryToSetCompanyDescription (GameObject panel)
	{
		if (Singleton <PanelManager>.Instance.IsPanelVisible(Panel.CompanyMembers)) SetCompanyDescription(panel);
	}

	private void SetCompanyDescription (GameObject A)
	{
		A.transform.Find ("Description container/Description").GetComponent <Text> ().text = Singleton <Company>.Instance.companyDetails.description;
	}

	private void ResetRectTransformOffset (GameObject A)
	{
		A.GetComponent <RectTransform> ().offsetMin = new Vector2 (0.0f, 0.0f);
		A.GetComponent <RectTransform> ().offsetMax = new Vector2 (0.0f, 0.0f);
	}


	private void InformationInPanel (GameObject A)
	{
		StartCoroutine (Singleton <PanelManager>.Instance.SetScrollRect (Panel.CompanyMembers, A.transform.Find ("Members container/Scroll rect").GetComponent <ScrollRect> (), true, false));

		GameObject memberContainer = A.transform.Find ("Members container/Scroll rect/Mask/Content/Member container").gameObject;

		Singleton <Company>.Instance.player = companyMembers.company_members.FirstOrDefault (z => z.nick == Singleton <Player>.Instance.nick);

		int number = 0;
		// Members are ordered by rank index, and ties are broken by nick. The running number gives
		// the 1-based position that is shown in each row.
		foreach (Member member in System.Linq.Enumerable.ThenBy (companyMembers.company_members.OrderBy (z => z.GetRankIndex ()), z => z.nick))
		{
			number += 1;

			InstantiateMemberContainer (member, number, memberContainer);

			// Every newly seen nick is remembered so that a later load can detect when that member
			// has gone.
			if (!data.members.Contains (member.nick))
			{
				data.members.Add (member.nick);
			}
		}


		// Each remembered nick that is missing from the fresh list gets a message and is removed.
		// For example, with [A, B, C] where B has left, B is removed at index 1 and i steps back
		// to 0, so the next pass checks C, which has shifted into index 1.
		for (var i = 0; i < data.members.Count; i += 1)
		{
			if (!companyMembers.company_members.Any (z => z.nick == this.data.members [i]))
			{
				Singleton<Mailbox>.Instance.AddMessage(LocalizationManager.GetTextTranslation("/1/ opuścił spółkę.").Replace("/1/", data.members[i]));

				data.members.RemoveAt (i);
				i -= 1;
			}
		}

		Singleton <Player>.Instance.SaveCompanyMembers (data);

		// The template row was only used as a clone source, so it is removed once the real rows
		// exist.
		DestroyObject (memberContainer);

		ResetRectTransformOffset (A);

		TryToSetCompanyDescription (A);
	}

	private void InstantiateMemberContainer(Member member, int number, GameObject memberContainer)
	{
		// The local player's row gets its highlight background, and its texts are restyled further
		// down.
		bool isMe = member.nick == Singleton <Player>.Instance.nick;

		GameObject gameObject = Instantiate (memberContainer, memberContainer.transform.parent);

		gameObject.transform.Find ("Background").gameObject.SetActive (isMe);

		Text ordinalNumber = gameObject.transform.Find ("Ordinal number").gameObject.GetComponent <Text>();
		ordinalNumber.text = System.Convert.ToString (number);

		Text nick = gameObject.transform.Find ("Nick").gameObject.GetComponent <Text>();
		nick.text = System.Convert.ToString (member.nick);

		TextMeshProUGUI memberRank = gameObject.transform.Find ("Role").gameObject.GetComponent <TextMeshProUGUI>();
		memberRank.text = LocalizationManager.GetTextTranslation (member.GetRank ());

		Text prestige = gameObject.transform.Find ("Prestige").gameObject.GetComponent <Text>();
		prestige.text = System.Convert.ToString (member.prestige);

		Text fans = gameObject.transform.Find ("Fans").gameObject.GetComponent <Text>();
		// Fans go through DisplayedAmount formatting rather than a plain conversion like the other
		// numbers.
		fans.text = DisplayedAmount.GetDisplayedAmount (member.fans);


		if (isMe)
		{
			List <Text> texts = new List <Text>
			{
				ordinalNumber,
				nick,
				prestige,
				fans
			};

			Singleton <AppearanceOfText>.Instance.ResizeAndColor (texts, new List <TextMeshProUGUI>
			{
				memberRank
			});
		}
	}
}
