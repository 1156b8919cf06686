/*
 * Three member ranks, named as they stand: Prezes, ZastepcaPrezesa and Zwykla.
 */
using UnityEngine;

public enum MemberRank {
	Prezes,
	ZastepcaPrezesa,
	Zwykla
}
