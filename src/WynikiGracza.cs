/*
 * Serializable data holder of three strings, a long and an int, each set by one constructor call.
 */
using UnityEngine;
using System;

[System.Serializable]
public class WynikiGracza {
    public string A;
    public string B;
    public string AB;
    public long BB;
    public int AAB;

    public WynikiGracza(string A, string B, string AB , long BB, int AAB){
		this.A = A;
		this.B= B;
		this.AB = AB;
		this.BB= BB;
		this.AAB = AAB;
	}
}
