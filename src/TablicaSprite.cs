/*
 * A serializable holder of one Sprite array, so that Unity can store arrays of arrays.
 */
using UnityEngine;

[System.Serializable]
public class TablicaSprite
{
	public Sprite[] tablica;
}
