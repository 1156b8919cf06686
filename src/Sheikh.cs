/*
 * Drives a character back and forth along a waypoint path with iTween, sometimes pausing to wave
 * or idle. Walk moves to one waypoint, and iTween calls Walk again on arrival, so the legs chain;
 * at the end the path is reversed and walked back. Each leg turns on the Animator bool for its
 * direction, and WaveOrStop then ResumeWalking pause the tween, swap that bool for a pose and
 * restore it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

[RequireComponent(typeof(Animator), typeof(SpriteRenderer))]
public class Sheikh : Singleton<Sheikh>
{
    #region Public Fields

    public Transform[] path;

    #endregion Public Fields

    #region Private Fields

    private string walkState = "walk";

    private float normalWalkSpeed = 0.45f;
    private float diableSpeed = 0.7f;
    private float flyerWalkSpeed = 0.9f;

    private float minWalkingTime = 2f;
    private float maxWalkingTime = 5.5f;

    private float glideTime = 2.8f;
    private float walkTime = 2.8f;
    private float putinTime = 4.2f;

    private Animator anim;
    private int pathChoosed;

    private string front;
    private string side;

    private bool changePath;

    #endregion Private Fields

    #region Public Methods

    public bool IsVisible()
    {
        return anim != null;
    }

    public void Walk()
    {
        // Check if We have instantiated a clothes already.
        if ((UnityEngine.Object)anim == (UnityEngine.Object)null)
        {
            // The animated visuals are created from a Resources prefab on the first Walk and
            // parented to this object; IsVisible reports whether that has happened.
            GameObject clothes = (GameObject)UnityEngine.Object.Instantiate(UnityEngine.Resources.Load("Animations/Sheikh animation"), transform);
            anim = clothes.GetComponent<Animator>();
        }
        anim.SetBool(walkState + " " + front + " " + side, false);
        // Check if we have a destination
        if (pathChoosed < path.Length)
        {
            iTween.MoveTo(gameObject, iTween.Hash(new object[]
            {
                "position", path[pathChoosed],
                "speed", normalWalkSpeed,
                "oncomplete", "Walk",
                "easetype", iTween.EaseType.linear
            }));
            // Direction is taken before moving: from (0,0) to a waypoint at (1,2), y rises so
            // front is back and x does not fall so side is right, giving the bool walk back right.
            front = transform.position.y < path[pathChoosed].position.y ? "back" : "front";
            side = transform.position.x > path[pathChoosed].position.x ? "left" : "right";
            anim.SetBool(walkState + " " + front + " " + side, true);
            pathChoosed++;
            // On the first leg of a forward pass only, a pause is scheduled with chance
            // flyerWalkSpeed; diableSpeed is the chance it waves rather than idles.
            if (pathChoosed == 1 && !changePath && UnityEngine.Random.Range(0f, 1f) < flyerWalkSpeed)
            {
                StartCoroutine(WaveOrStop(UnityEngine.Random.Range(minWalkingTime, maxWalkingTime), (UnityEngine.Random.Range(0f, 1f) < diableSpeed)));
            }
        }
        else
        {
            path = path.Reverse<Transform>().ToArray<Transform>();
            pathChoosed = 0;
            changePath = !changePath;
            Walk();
        }
    }

    #endregion Public Methods

    #region Private Methods

    private IEnumerator WaveOrStop(float time, bool speed) {
        yield return new WaitForSeconds(time);
        string s1 = walkState + " " + front + " " + side;
        anim.SetBool(s1, false);
        iTween.Pause(gameObject);
        string s2 = speed ? "hey" : "idle";
        anim.SetBool(s2, true);
        // The ternary binds as glideTime or walkTime plus random, so a wave lasts 2.8 s and an
        // idle 2.8 to 7.0 s.
        StartCoroutine(ResumeWalking(speed ? glideTime : walkTime + UnityEngine.Random.Range(0f, putinTime), s2, s1));
    }

    private IEnumerator ResumeWalking(float time, string s1, string s2)
    {
        yield return new WaitForSeconds(time);
        anim.SetBool(s1, false);
        anim.SetBool(s2, true);
        iTween.Resume(gameObject);
    }

    #endregion Private Methods
}
