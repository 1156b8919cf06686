/*
 * Serializable pair of strings: a country code and a country name.
 */
using UnityEngine;

[System.Serializable]
public struct Country {
	public string country_code;
	public string country_name;
}
