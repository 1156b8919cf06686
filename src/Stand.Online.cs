using System.Collections;
using UnityEngine;

public partial class Stand : MonoBehaviour
{
    public IEnumerator Online(float headingOffset, int passedSeconds)
    {
        // A zero or negative offset skips the wait, so the upgrade check runs on the first step.
        if (headingOffset > 0f)
        {
            yield return new WaitForSeconds(headingOffset);
        }
        // The flag set below stops later runs from adding passedSeconds again while it stays true.
        if (upgradingInProgress && !isCompleteUpgradingCalled)
        {
            data.upgradingTimePassed += passedSeconds;
            isCompleteUpgradingCalled = true;
        }
    }
}
