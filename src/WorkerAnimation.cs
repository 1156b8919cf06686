/*
 * Spawns a worker sprite prefab under this object and drives its Animator through bool parameters.
 * ShowWorker has to run first, since the working methods use the animator directly, while the
 * learning coroutines wait each frame until it exists. When animationName is "body", working also
 * spawns a car body prefab, destroyed when work stops or the worker is hidden.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class WorkerAnimation : MonoBehaviour
{
    public bool flipX;
    public string animationName;
    private bool work;
    private GameObject animation;
    private Animator animator;
    private GameObject additionalAnimation;
    private string learnAnimation = "learn";

    // Use this for initialization
    void Start()
    {
        // Decided once at start, so later changes to animationName don't toggle the car body.
        work = (animationName == "body");
    }

    public void ShowWorker()
    {
        // Repeated calls keep the existing instance instead of spawning another.
        if (animation != null) return;

        animation = Instantiate(Resources.Load("Animations/Worker animation"), transform) as GameObject;
        animation.GetComponent<SpriteRenderer>().flipX = flipX;
        animator = animation.GetComponent<Animator>();
        
    }

    public void HideWorker()
    {
        Destroy(animation);
        animation = null;
        if (work)
        {
            Destroy(additionalAnimation);
            additionalAnimation = null;
        }
    }
    

    public IEnumerator StartLearningAnimation()
    {
        while (animator == null) yield return null;
        // Clears the working bool so it is not set alongside the learn state.
        StopWorkingAnimation();
        animator.SetBool(learnAnimation, true);
    }
    public IEnumerator StopLearningAnimation()
    {
        while (animator == null) yield return null;
        animator.SetBool(learnAnimation, false);
    }
    public void StartWorkingAnimation()
    {
        animator.SetBool(animationName, true);
        if (work && additionalAnimation == null) 
        {
            additionalAnimation = Instantiate(Resources.Load("Animations/Car body"), transform) as GameObject;
        }
    }
    public void StopWorkingAnimation()
    {
        animator.SetBool(animationName, false);
        if (additionalAnimation) Destroy(additionalAnimation);
    }
}
