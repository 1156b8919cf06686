/*
 * Moves this object along a straight line from one scene object to another and back, switching the
 * Animator's walk flags. Start schedules timed state changes with Invoke, and Update advances the
 * shared postep value each frame according to the current state.
 */
using UnityEngine;

public partial class PracownikAnimacja : MonoBehaviour
{
	private void Start()
	{
		this.stan = PracownikAnimacja.StanAnimacjiPracownika.A;
		// Both delays count from Start, so the forward walk begins at 4 s and the return walk at
		// 17.5 s.
		base.Invoke("ZmienStan1", 4f);
		base.Invoke("ZmienStan2", 17.5f);
	}

	private void ZmienStan1()
	{
		this.stan = PracownikAnimacja.StanAnimacjiPracownika.B;
	}

	private void ZmienStan2()
	{
		// The forward walk leaves postep at 1, so without this reset the return Lerp would jump
		// straight to its end point.
		this.postep = 0f;
		this.stan = PracownikAnimacja.StanAnimacjiPracownika.AB;
	}

	private void Update()
	{
		bool flag = this.stan == PracownikAnimacja.StanAnimacjiPracownika.B;
		if (flag)
		{
			this.A.SetBool("walkPrzod", true);
			// Progress grows per frame, not per second: 1 / 0.0025 gives 400 frames per walk, so
			// walking speed depends on frame rate.
			this.postep += 0.0025f;
			base.gameObject.transform.position = Vector3.Lerp(this.B.transform.position, this.AB.transform.position, this.postep);
			bool flag2 = this.postep >= 1f;
			if (flag2)
			{
				this.stan = PracownikAnimacja.StanAnimacjiPracownika.A;
				this.postep = 1f;
			}
		}
		else
		{
			bool flag3 = this.stan == default(PracownikAnimacja.StanAnimacjiPracownika);
			if (flag3)
			{
				this.A.SetBool("walkPrzod", false);
			}
			else
			{
				bool flag4 = this.stan == PracownikAnimacja.StanAnimacjiPracownika.AB;
				if (flag4)
				{
					this.A.SetBool("walkTyl", true);
					this.postep += 0.0025f;
					base.gameObject.transform.position = Vector3.Lerp(this.AB.transform.position, this.B.transform.position, this.postep);
					bool flag5 = this.postep >= 1f;
					if (flag5)
					{
						this.A.SetBool("walkTyl", false);
						this.postep = 1f;
					}
				}
			}
		}
	}

	public Animator A;

	public GameObject B;

	public GameObject AB;

	private float postep;

	private PracownikAnimacja.StanAnimacjiPracownika stan;

	public enum StanAnimacjiPracownika
	{
		A,
		B,
		AB
	}
}
