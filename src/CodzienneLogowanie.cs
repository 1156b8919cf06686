using System.Collections;
using UnityEngine;
using TMPro;

public class CodzienneLogowanie : MonoBehaviour
{
	public static CodzienneLogowanie A;

	private void Awake()
	{
		A = this;
	}

	// Flies a copy of the child named typ ("waluta", "bankot" ...) from pozycja over dystans pixels, up or to the
	// left, with the amount written on it when pokazIlosc, shrinking away when zanikanie, then removes it.
	public IEnumerator Animacja(string typ, Vector3 pozycja, int ilosc, bool doLewej, float dystans, bool pokazIlosc, bool zanikanie)
	{
		GameObject ikona = Instantiate(transform.Find(typ).gameObject, transform);
		ikona.SetActive(true);
		RectTransform rect = ikona.GetComponent<RectTransform>();
		rect.anchoredPosition = pozycja;
		if (pokazIlosc)
		{
			ikona.GetComponentInChildren<TextMeshProUGUI>().text = "+" + ilosc;
		}
		Vector2 kierunek = doLewej ? Vector2.left : Vector2.up;
		for (int i = 1; i <= 20; i++)
		{
			rect.anchoredPosition = (Vector2)pozycja + kierunek * dystans * i / 20f;
			if (zanikanie)
			{
				ikona.transform.localScale = Vector3.one * (1f - i / 20f);
			}
			yield return new WaitForSeconds(0.05f);
		}
		Destroy(ikona);
	}
}
