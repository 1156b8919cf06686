/*
 * At start, replaces this object's SpriteRenderer sprite with one loaded from Resources.
 */
using UnityEngine;

public class WczytajSprite : MonoBehaviour {

	public string A;
	void Start () 
	{GetComponent<SpriteRenderer> ().sprite = Resources.Load<Sprite> ("Parking/stages/main/" + A);}
}
