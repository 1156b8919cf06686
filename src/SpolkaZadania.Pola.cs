/*
 * Fields of this MonoBehaviour: UI texts, buttons, a slider and panels, a row template with its
 * content parent, two dates, a flag and point counters.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public partial class SpolkaZadania : MonoBehaviour
{
	public static SpolkaZadania B;

	public GameObject A;

	public Text BAB;

	public GameObject ABAB;

	public GameObject BAAB;

	public Text AAAB;

	public Button BBAB;

	public DateTime BBB;

	/// <summary>
	/// Private and without initializer, it starts as DateTime.MinValue.
	/// </summary>
	private DateTime ABB;

	public bool wykonanoGRan11;

	public int iloscPunktowNaParkingu;

	public int limitMaxPunktow2SD;

	public int zdobytePunktyZaGrainUsera3x;

	public Text textBlokSumaPunkowtwWykonanPrzezGracza4DG;

	public Slider paskiCzyxyIprogressBarGradientowy5Uu;

	public GameObject panelZNajlepszymiOsobnikami;

	public GameObject panelZZadaniemDnia;

	/// <summary>
	/// Private and without initializer, it stays null until code assigns it.
	/// </summary>
	private List<GameObject> ostatniePozyskiaiawane3x;

	public GameObject szablonOstatnieZObi3x;

	public GameObject contentOstatniePolyskiaiaans3x;
}
