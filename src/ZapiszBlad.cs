/*
 * Sends error reports to a server through a GET request, at most one every 300 seconds of level
 * time. Zapisz must run as a coroutine, and Start sets the shared instance A.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Text;

public class ZapiszBlad : MonoBehaviour {
	public static ZapiszBlad A;
	private float lastSentTime;
	
	void Start(){
		A =this;
		lastSentTime = 0;
	}
	public IEnumerator Zapisz (string txt)
	{
		// Zero means nothing has been sent yet. After a send at 10 s, further reports are dropped
		// until past 310 s.
		if(this.lastSentTime == 0  || lastSentTime+300 < Time.timeSinceLevelLoad )
		{
			this.lastSentTime = Time.timeSinceLevelLoad; 
			string m_url = Gra.abs.BBBAB+"ZapiszBladFabryka.php?blad=" + WWW.EscapeURL(txt, Encoding.UTF8);
			
			var someForm = new WWW (m_url);
			yield return someForm;

		}
	}
	public IEnumerator Zapisz (Exception ex)
	{
		if(this.lastSentTime == 0  || lastSentTime+300 < Time.timeSinceLevelLoad )
		{
			this.lastSentTime = Time.timeSinceLevelLoad; 
			// Joins the message and stack trace with a space.
			string m_url = Gra.abs.BBBAB+"ZapiszBladFabryka.php?blad=" + WWW.EscapeURL(ex.Message+" "+ex.StackTrace, Encoding.UTF8);
			
			var m_www = new WWW (m_url);
			yield return m_www;
			
		}
	} 
	
	
	
}
