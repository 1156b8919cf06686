/*
 * Walks a character back and forth along a path whose waypoints are the child positions of a path
 * object, moving it between consecutive waypoints each frame. RozpocznijChodzenie builds the
 * waypoint list and starts the first leg. Update advances along it, sets animator flags, facing
 * and sorting order for each segment, and at the end reverses direction and calls
 * RozpocznijChodzenie again. On the forward pass the character may stop at random to wave or idle,
 * and Invoke-scheduled methods resume the walk. WyswietlSzejka shows the character and starts the
 * first forward walk.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class Szejk : MonoBehaviour
{
	public GameObject szejkLiczyProsty;
	/// <summary>
	/// Assigned in Start rather than Awake, so it stays null until this component's Start has run.
	/// </summary>
	public static Szejk instance;
	private void Start()
	{
		instance = this;
	}
	public void WyswietlSzejka()
	{
		// Walking only starts when the object is hidden, so repeated calls while it is visible do
		// not restart the path.
		if (!this.szejkLiczyProsty.activeInHierarchy)
		{
			this.szejkLiczyProsty.SetActive(true);
			this.RozpocznijChodzenie(false);
		}
	}
	public GameObject drogaGoraDol;
	public Animator animStart;
	private bool szejkprosty_poruszasie;
	private Vector3 szejkprosty_pocztakowapozycja;
	private Vector3 szejkprosty_koncowapozycja;
	private float szejkprosty_postep;
	private float szejkprosty_zegar;
	private int szejkprosty_aktualnaPozycjaZDrogi;
	private List<Vector3> szejkprosty_posiadaneCele;
	private bool tylkoGora_idziewgore;
	public SpriteRenderer SpriteSzejkaProsty;
	public void RozpocznijChodzenie(bool odwroc)
	{
		// Waypoints are the world positions of the direct children of drogaGoraDol, in hierarchy
		// order. At least two children are needed, because the first leg reads indices 0 and 1.
		this.szejkprosty_posiadaneCele = new List<Vector3>();
		this.szejkprosty_postep = 0f;
		this.szejkprosty_aktualnaPozycjaZDrogi = 0;
		foreach (object obj in this.drogaGoraDol.transform)
		{
			Transform transform = (Transform)obj;
			this.szejkprosty_posiadaneCele.Add(transform.transform.position);
		}
		if (odwroc)
		{
			this.szejkprosty_posiadaneCele.Reverse();
			this.animStart.SetBool("backWalk", true);
		}
		else
		{
			this.animStart.SetBool("walk", true);
		}
		this.szejkprosty_pocztakowapozycja = this.szejkprosty_posiadaneCele[this.szejkprosty_aktualnaPozycjaZDrogi];
		this.szejkprosty_koncowapozycja = this.szejkprosty_posiadaneCele[this.szejkprosty_aktualnaPozycjaZDrogi + 1];
		this.szejkprosty_poruszasie = true;
	}
	private void Update()
	{
		if (this.szejkprosty_poruszasie)
		{
			this.szejkLiczyProsty.transform.position = Vector3.Lerp(this.szejkprosty_pocztakowapozycja, this.szejkprosty_koncowapozycja, this.szejkprosty_postep);
			// Progress grows by 0.5 / distance per second, so speed is 0.5 units per second
			// whatever the segment length. For example, a 2-unit segment takes 4 seconds.
			this.szejkprosty_postep += Time.deltaTime / Vector3.Distance(this.szejkprosty_koncowapozycja, this.szejkprosty_pocztakowapozycja) * 0.5f;
			// A pause is possible only on the forward pass, within the first segment, between 50%
			// and 80% of it, and at least 7.5 s after the last pause. It then has a 1% chance per
			// frame. A wave is chosen 7 times in 10; otherwise the character idles.
			if (this.szejkprosty_postep > 0.5f && this.szejkprosty_postep < 0.8f && this.szejkprosty_zegar + 7.5f < Time.timeSinceLevelLoad && UnityEngine.Random.Range(0f, 1f) < 0.01f && !this.tylkoGora_idziewgore && this.szejkprosty_aktualnaPozycjaZDrogi == 0)
			{
				this.animStart.SetBool("walk", false);
				this.szejkprosty_poruszasie = false;
				if (UnityEngine.Random.Range(0, 10) < 7)
				{
					base.Invoke("WlaczAnimacjePomachaj", 0.5f);
				}
				else
				{
					this.WlaczAnimacjeIdle();
				}
			}
			// Raises the sorting order partway into the second forward segment and lowers it near
			// the end of the return trip.
			if (!this.tylkoGora_idziewgore && this.szejkprosty_aktualnaPozycjaZDrogi == 1 && this.szejkprosty_postep > 0.1f)
			{
				this.SpriteSzejkaProsty.sortingOrder = 108;
			}
			if (this.tylkoGora_idziewgore && this.szejkprosty_aktualnaPozycjaZDrogi == 0 && this.szejkprosty_postep > 0.9f)
			{
				this.SpriteSzejkaProsty.sortingOrder = 107;
			}
			if (this.szejkprosty_postep >= 1f)
			{
				this.szejkprosty_postep = 0f;
				this.szejkprosty_aktualnaPozycjaZDrogi++;
				// With 3 waypoints, the index goes 0 → 1 → 2. At 2, 2 + 1 ≥ 3, so the direction
				// flips and the list is rebuilt in reverse.
				if (this.szejkprosty_aktualnaPozycjaZDrogi + 1 >= this.szejkprosty_posiadaneCele.Count)
				{
					this.szejkprosty_poruszasie = false;
					if (this.tylkoGora_idziewgore)
					{
						this.animStart.SetBool("backWalk", false);
					}
					else
					{
						this.animStart.SetBool("walk", false);
					}
					this.tylkoGora_idziewgore = !this.tylkoGora_idziewgore;
					this.RozpocznijChodzenie(this.tylkoGora_idziewgore);
					return;
				}
				this.szejkprosty_pocztakowapozycja = this.szejkprosty_posiadaneCele[this.szejkprosty_aktualnaPozycjaZDrogi];
				this.szejkprosty_koncowapozycja = this.szejkprosty_posiadaneCele[this.szejkprosty_aktualnaPozycjaZDrogi + 1];
				// An upward leg uses the back-facing walk. flipX is set for up-right and down-left
				// movement.
				if (this.szejkprosty_koncowapozycja.y > this.szejkprosty_pocztakowapozycja.y)
				{
					this.animStart.SetBool("walkTyl", true);
					this.animStart.SetBool("walkPrzod", false);
					if (this.szejkprosty_koncowapozycja.x > this.szejkprosty_pocztakowapozycja.x)
					{
						this.SpriteSzejkaProsty.flipX = true;
						return;
					}
					this.SpriteSzejkaProsty.flipX = false;
					return;
				}
				else
				{
					this.animStart.SetBool("walkTyl", false);
					this.animStart.SetBool("walkPrzod", true);
					if (this.szejkprosty_koncowapozycja.x < this.szejkprosty_pocztakowapozycja.x)
					{
						this.SpriteSzejkaProsty.flipX = true;
						return;
					}
					this.SpriteSzejkaProsty.flipX = false;
				}
			}
		}
	}
	private void WlaczAnimacjePomachaj()
	{
		// Records the pause time that the 7.5 s cooldown in Update measures from.
		this.szejkprosty_zegar = Time.timeSinceLevelLoad;
		this.animStart.SetBool("hey", true);
		base.Invoke("WylaczAnimacjePomachaj", 2.075f);
		// Shifts the character 0.09 to the right for the length of the wave.
		// WylaczAnimacjePomachaj undoes the shift 2.075 s later.
		this.szejkLiczyProsty.transform.position += new Vector3(0.09f, 0f, 0f);
	}
	private void WylaczAnimacjePomachaj()
	{
		this.szejkprosty_poruszasie = true;
		this.animStart.SetBool("hey", false);
		this.szejkLiczyProsty.transform.position -= new Vector3(0.09f, 0f, 0f);
		if (this.tylkoGora_idziewgore)
		{
			this.animStart.SetBool("backWalk", true);
			return;
		}
		this.animStart.SetBool("walk", true);
	}
	private void WlaczAnimacjeIdle()
	{
		this.szejkprosty_zegar = Time.timeSinceLevelLoad;
		this.szejkprosty_poruszasie = false;
		if (this.tylkoGora_idziewgore)
		{
			this.animStart.SetBool("backIdle", true);
		}
		else
		{
			this.animStart.SetBool("idle", true);
		}
		// The idle pose lasts 4 s before walking resumes.
		base.Invoke("WylaczAnimacjeIdle", 4f);
	}
	private void WylaczAnimacjeIdle()
	{
		this.szejkprosty_poruszasie = true;
		if (this.tylkoGora_idziewgore)
		{
			this.animStart.SetBool("backWalk", true);
			this.SpriteSzejkaProsty.flipX = false;
		}
		else
		{
			this.animStart.SetBool("walk", true);
		}
		// Clears every pause flag, whichever pause was used.
		this.animStart.SetBool("hey", false);
		this.animStart.SetBool("idle", false);
		this.animStart.SetBool("backIdle", false);
	}
}
