/*
 * Moves a worker sprite either back and forth between two reception points or along a waypoint
 * path to a work station and back. Stanowisko builds the path, Update advances a 0-to-1 fraction
 * along the current segment each frame, and UstawieniaAnimacji loads the next segment and sets
 * animator flags and sprite flip from its direction. Both modes share the segment endpoints and
 * fraction fields, and AB and BB pick the mode. Stanowisko clears AB, and the reception walk is
 * refused while BB is set, so the two modes do not run together. Arriving at a station starts a
 * repair attempt, and arriving back restarts the reception walk.
 */
using UnityEngine;
using System.Collections.Generic;

public class Konserwator : MonoBehaviour {

    public GameObject A;
    public GameObject B;
    public bool AB; //AB - A do B
    public bool BB;
    /// <summary>
    /// Start and end of the segment being walked; ABB below is the fraction between them that
    /// Update advances to 1.
    /// </summary>
    private Vector3 AAB;
    private Vector3 BAB;
    private float ABB;
    public Animator BBB;


    public List<GameObject> AAAB;
    /// <summary>
    /// Waypoints of the current trip; segment ABAB runs from BAAB[ABAB] to BAAB[ABAB + 1].
    /// </summary>
    private List<Vector3> BAAB;
    private int ABAB;
    public SpriteRenderer BBAB;
    /// <summary>
    /// True when the trip ends at the station, false when it ends back at A; this picks the arrival
    /// action and the sorting-order rules.
    /// </summary>
    private bool AABB;
    public static Konserwator BABB;

    [HideInInspector]
    public Stand ABBB;
    public GameObject BBBB;
    /// <summary>
    /// Zero-based factory index of the current trip; ZmianaMiejsca receives it plus one.
    /// </summary>
    private int AAAAB;
    public List<GameObject> BAAAB;



    public void RozpocznijChodzeniePoRecepcji()
    {
        // Does nothing while a station trip is running; otherwise the walk starts heading from A
        // to B.
        if(BB == false)
        {
            AB = true;
            BBB.SetBool("walkTyl", true);
            AAB = A.transform.position;
            BAB = B.transform.position;
        }
       
    }
   private void Start()
   
   {



        // Set before the walk starts so other code can reach this instance through the static
        // field.
        BABB = this;



        RozpocznijChodzeniePoRecepcji();
   }

    /// <summary>
    /// Offset added to a station position by tile number and one-based factory id. For factory 1,
    /// tile 15 passes both thresholds: (0.1, 0, 0) + (0.2, 0.1, 0) = (0.3, 0.1, 0).
    /// </summary>
    private Vector3 ZmianaMiejsca(int numerKratki, int idFabryki)
    {
        Vector3 PrzesuniecieOAB = new Vector3(0, 0, 0);


        switch (idFabryki)
        {
            case 1:
                if (numerKratki >= 9)
                {
                    PrzesuniecieOAB += new Vector3(0.1f, 0, 0);
                }
                if(numerKratki >= 14)
                {
                    PrzesuniecieOAB += new Vector3(0.2f, 0.1f, 0);
                }

                break;
            case 2:
                if (numerKratki >= 9)
                {
                    PrzesuniecieOAB += new Vector3(0f, 0.1f, 0);
                }
                if (numerKratki >= 14)
                {
                    PrzesuniecieOAB += new Vector3(0.1f, 0.2f, 0);
                }

                break;
            case 3:
            case 4:
                if (numerKratki >= 9)
                {
                    PrzesuniecieOAB += new Vector3(0.1f, 0, 0);
                }
                if (numerKratki >= 14)
                {
                    PrzesuniecieOAB += new Vector3(0.2f, 0.1f, 0);
                }

                break;
            // Reached for id 5 and above and for zero or below; only the first threshold applies,
            // so tile 15 gives (0, 0.1, 0).
            default:

                if (numerKratki >= 9)
                {
                    PrzesuniecieOAB += new Vector3(0f, 0.1f, 0);
                }

                break;
        }

        return PrzesuniecieOAB;
    }




    public void Stanowisko(int numerFabryki, bool czyPoczatek, int numKratki, Vector3 stanowisko)
    {
        AAAAB = numerFabryki;
        BBB.SetBool("Work", false);
        ABB = 0;
        BB = true;
        ABAB = 0;
        BAAB = new List<Vector3>();
        // If the worker was on the reception walk, the trip starts from its current position so
        // the sprite does not jump to the first waypoint.
        if (AB)
        {
            BAAB.Add(BBBB.transform.position);
        }
        AB = false;
        foreach (Transform B in AAAB[numerFabryki].transform)
        {
            BAAB.Add(B.transform.position);
        }
        // The last child position is replaced by the station position plus its offset. RemoveAt
        // throws if the list is empty at this point.
        BAAB.RemoveAt(BAAB.Count - 1);

        BAAB.Add(stanowisko + ZmianaMiejsca(numKratki, numerFabryki + 1));
        if (czyPoczatek == true)
        {
            // A return trip walks the same path backwards from the station and ends at A, where
            // the reception walk resumes.
            BAAB.Reverse();
            BAAB.Add(A.transform.position);
            AABB = false;
        }
        else
        {
            AABB = true;
        }
        // Needs at least two waypoints, because it reads indices ABAB and ABAB + 1.
        UstawieniaAnimacji();
    }

    private void WlaczPowerUp(GameObject co)
    {
        CircleCollider2D powerUpCollider = co.GetComponent<CircleCollider2D>();
        SpriteRenderer powerUpSpriteRenderer = co.GetComponent<SpriteRenderer>();
        powerUpSpriteRenderer.color = new Color(1f, 1f, 1f, 1f);
        powerUpCollider.enabled = true; powerUpSpriteRenderer.enabled = true;
    }
    private void WylaczPowerUp(GameObject co)
    {
        CircleCollider2D powerUpCollider = co.GetComponent<CircleCollider2D>();
        SpriteRenderer powerUpSpriteRenderer = co.GetComponent<SpriteRenderer>();
        powerUpSpriteRenderer.color = new Color(1f, 1f, 1f, 0f); 
        powerUpCollider.enabled = false; powerUpSpriteRenderer.enabled = false;
    }
    private void Update()
   {

        if (AB == true && BBBB.activeInHierarchy == true)
        {
            BBAB.sortingOrder = 5;
            BBBB.transform.position = Vector3.Lerp(AAB, BAB, ABB);
            // Dividing by segment length keeps the speed at half a unit per second, so a 4-unit
            // span between A and B takes 8 seconds.
            ABB += Time.deltaTime / Vector3.Distance(BAB, AAB) * 0.5f;
            if (ABB >= 1f)
            {
                ABB = 0;
                // Vector3 == in Unity compares approximately. Reaching B turns the walk back
                // toward A, and reaching A turns it toward B.
                if (BAB == B.transform.position)
                {
                    AAB = B.transform.position;
                    BAB = A.transform.position;
                    BBB.SetBool("walkTyl", false);
                    BBB.SetBool("walkPrzod", true);
                }
                else
                {
                    AAB = A.transform.position;
                    BAB = B.transform.position;
                    BBB.SetBool("walkTyl", true);
                    BBB.SetBool("walkPrzod", false);
                }
            }
        }



       
        if (BB == true)
        {
            if (AAAAB == 0)
            {
                if (AABB == true)
                {
                    if (ABAB >= 1)
                    {
                        BBAB.sortingOrder = 3;
                    }
                }
                else
                {
                    BBAB.sortingOrder = 3;
                }
                foreach (GameObject co in BAAAB)
                {
                    // During a factory 0 trip, power-ups within 15 units of the worker are hidden
                    // and stop colliding.
                    if (Vector3.Distance(BBBB.transform.position, co.transform.position) < 15f && co.GetComponent<CircleCollider2D>().enabled == true)
                    {
                       WylaczPowerUp(co);
                    }
                }
            }else if(AAAAB == 1 || AAAAB == 2 || AAAAB == 3)
            {
                if (AABB == true)
                {
                    // Heading out, the order is 3 from the first segment and 103 from the fourth
                    // onward. Heading back, it drops to 3 on the final two segments.
                    if (ABAB >= 0)
                    {
                        BBAB.sortingOrder = 3;
                    }
                    if (ABAB >= 3)
                    {
                        BBAB.sortingOrder = 3 + 100;
                    }
                }
                else
                {
                    if (ABAB >= BAAB.Count - 3)
                    {
                        BBAB.sortingOrder = 3;
                    }
                }

            }else if (AAAAB == 4)
            {
                if (AABB == true)
                {
                    if (ABAB >= 1)
                    {
                        BBAB.sortingOrder = 3;
                    }

                }
                else
                {
                    if (ABAB >= BAAB.Count - 3)
                    {
                        BBAB.sortingOrder = 3;
                    }
                }
            }
            BBBB.transform.position = Vector3.Lerp(AAB, BAB, ABB);
            // The path moves at one unit per second. A zero-length segment makes the step
            // infinite, so it finishes in the same frame.
            ABB += Time.deltaTime / Vector3.Distance(BAB, AAB);
            if (ABB >= 1f)
            {
                ABB = 0;
                ABAB += 1;
                // The trip ends when no waypoint remains after the one just reached.
                if (ABAB + 1 >= BAAB.Count)
                {
                    BB = false;
                    BBB.SetBool("walkTyl", false);
                    BBB.SetBool("walkPrzod", false);
                    if (AABB == true)
                    {
                        BBB.SetBool("Work", true);

                        BBAB.flipX = true;
                        // ABBB is hidden from the Inspector, so other code must assign it before a
                        // trip reaches the station.
                        ABBB.appearance.repairButton.GetComponent<RepairButton>().RozpocznijProbowacNaprawiac();
                    }
                    else
                    {
                        BBAB.flipX = true;
                        RozpocznijChodzeniePoRecepcji();
                        if (AAAAB == 0)
                        {
                            foreach (GameObject co in BAAAB)
                            {

                                // After a factory 0 trip ends, every listed power-up is shown
                                // again, including any that were never hidden.
                                WlaczPowerUp(co);
                            }
                        }
                    }
                }
                else
                {
                    UstawieniaAnimacji();
                }

            }

        }
        
   }

    /// <summary>
    /// Moving upward uses walkTyl and flips when heading right. Moving down or level uses walkPrzod
    /// and flips when heading left. A segment from (0,0) to (-1,2) gives walkTyl with no flip.
    /// </summary>
    private void UstawieniaAnimacji()
    {
        AAB = BAAB[ABAB];
        BAB = BAAB[ABAB + 1];
        if (BAB.y > AAB.y)
        {
            BBB.SetBool("walkTyl", true);
            BBB.SetBool("walkPrzod", false);
            if (BAB.x > AAB.x)
            {
                BBAB.flipX = true;

            }
            else
            {
                BBAB.flipX = false;

            }
          
        }
        else
        {
            BBB.SetBool("walkTyl", false);
            BBB.SetBool("walkPrzod", true);
            if (BAB.x < AAB.x)
            {
                BBAB.flipX = true;

            }
            else
            {
                BBAB.flipX = false;

            }
          
       }


    }

}
