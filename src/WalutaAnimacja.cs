/*
 * Makes a currency pickup float up to a random point and then drift a little higher before
 * destroying itself. Start fixes the three waypoints once, and Update moves along the two legs in
 * turn with separate progress values.
 */
using System;
using UnityEngine;

public class WalutaAnimacja : MonoBehaviour
{
    private Vector3 pozycjaStartowa;
    private Vector3 pozycjaSrodkowa;
    private Vector3 pozycjaKoncowa;
    private float postepWznoszenia;
    private float postepZanikania;
    private void Start()
    {
        postepWznoszenia = 0f;
        postepZanikania = 0f;
        pozycjaStartowa = base.gameObject.transform.position;
        // The midpoint is up to 1 unit sideways and 0.75 to 1.5 units above the start, with z
        // forced to 0.
        pozycjaSrodkowa = new Vector3(base.gameObject.transform.position.x + UnityEngine.Random.Range(-1f, 1f), base.gameObject.transform.position.y + UnityEngine.Random.Range(0.75f, 1.5f), 0f);
        pozycjaKoncowa = new Vector3(pozycjaSrodkowa.x, pozycjaSrodkowa.y + 0.5f, 0f);
    }
    private void Update()
    {
        if (postepWznoszenia < 1f)
        {
            // Dividing by the leg length keeps the speed at 1.5 units per second. For a 1-unit
            // leg, progress reaches 1 after about 0.67 s.
            postepWznoszenia += Time.deltaTime / Vector3.Distance(pozycjaSrodkowa, pozycjaStartowa) * 1.5f;
            base.gameObject.transform.position = Vector3.Lerp(pozycjaStartowa, pozycjaSrodkowa, postepWznoszenia);
        }
        else
        {
            // The second leg is always 0.5 units long, so progress grows by 3 per second and the
            // leg takes about 0.33 s.
            postepZanikania += Time.deltaTime / Vector3.Distance(pozycjaSrodkowa, pozycjaKoncowa) * 1.5f;
            base.gameObject.transform.position = Vector3.Lerp(pozycjaSrodkowa, pozycjaKoncowa, postepZanikania);
            if (postepZanikania > 1f)
            {
                UnityEngine.Object.Destroy(base.gameObject);
            }
        }
    }
}
