/*
 * Abstract Unity component base whose subclasses implement every step of preparing, showing,
 * hiding and timing a powerup, sharing the fields declared here.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public abstract class Powerup : MonoBehaviour
{

    [HideInInspector] public string powerupName;
    public string powerupId;

    /// <summary>
    /// Serialized so the Inspector can set these protected values, though this class never reads
    /// any of them itself.
    /// </summary>
    [SerializeField] protected int displayDuration;
    [SerializeField] protected int frequencyMin;
    [SerializeField] protected int frequencyMax;

    protected GameObject powerupObject;
    protected IEnumerator showRoutine;
    protected IEnumerator hideRoutine;
    /// <summary>
    /// Starts as null, since nothing here assigns it.
    /// </summary>
    protected List<Transform> spawnPoints;

    public abstract void Prepare();


    protected abstract void OnActivateBonus();
    protected abstract void SetRandomPosition();
    protected abstract void OnAboutToHide();
    protected abstract void OnHidden();
    protected abstract void PrepareNext();
    protected abstract void Show();
    protected abstract void Hide();
    protected abstract void LoadAnimation();
    protected abstract void UnloadAnimation();
    protected abstract float RandomizeTimeout();
    protected abstract IEnumerator WaitToShow();
    protected abstract IEnumerator WaitToHide();
}
