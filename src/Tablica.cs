/*
 * Wraps a GameObject array in a serializable class for Inspector editing.
 */
using System;
using UnityEngine;

[Serializable]
public class Tablica
{
    public GameObject[] tablica;
}
