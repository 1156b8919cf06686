using UnityEngine;

/// <summary>
/// The quality control at the last stand: its animation runs while FinalStand revises a car.
/// </summary>
public class QC : MonoBehaviour
{
    public static QC AB;

    public Animator A;

    private void Awake()
    {
        AB = this;
    }

    public void WlaczAnimacje()
    {
        A.enabled = true;
    }

    public void WylaczAnimacje()
    {
        A.enabled = false;
    }
}
