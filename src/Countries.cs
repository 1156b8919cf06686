/*
 * Serializable wrapper around an array of Country code and name pairs.
 */
using UnityEngine;

[System.Serializable]
public struct Countries {
	public Country[] arrayOfCountries;
}
