/*
 * Serializable holder of one string and two ints, all set by its constructor.
 */
using UnityEngine;
using System;

[System.Serializable]
public class WynikiSpolki {
    public string A;
    public int B;
    public int AB;
   
    public WynikiSpolki(string A, int B, int AB)
	{
		this.A= A;
		this.B = B;
		this.AB = AB;
		
	}

}
