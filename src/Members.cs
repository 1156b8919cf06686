/*
 * Serializable wrapper around an array of Member values called company_members.
 */
using UnityEngine;

[System.Serializable]
public struct Members {
	public Member[] company_members;
}
