/*
 * Drives the forklift by iTween to a route end chosen by storehouse level, swaps the carried box
 * for a left box that sinks slightly, then reverses home and restores the carried box. The
 * isWorking flag blocks new trips until the return tween's oncomplete clears it. Start records the
 * home position and the box's offset from the route end, which UpdateRouteEndAndLeftBoxPosition
 * reuses whenever the route end moves.
 */
using UnityEngine;
using System.Collections;

public class Forklift : Singleton<Forklift> {

	public GameObject boxcarriedByForklift;
	public GameObject leftBox;

	public GameObject routeEnd;
	public GameObject routeEndStorehouseLevelLowerThan20;
	public GameObject routeEndStorehouseLevelLowerThan40;
	public GameObject routeEndStorehouseGreaterEqual40;
	
	private Vector3 originalPosition;
	private Vector3 originalLeftBoxPosition;
	private Vector3 originalLeftBoxEndPosition;
	private Vector3 routedestDifference;
	private bool isWorking;

	private float speed = 0.85f;
	private Vector3 leftBoxDistanceFromGround = new Vector3(0f, 0.03125f, 0f);
	private float liftSpeed = 0.05f;


	public void TryToDrive() {
		if (!isWorking)
			DriveForward();
	}

	void DriveForward() {

		isWorking = true;

		// iTween calls ReachedStorehouse by name when the move ends, so renaming that method
		// silently breaks the trip.
		iTween.MoveTo(gameObject, iTween.Hash("position", routeEnd.transform.position, "speed", speed, "easetype", iTween.EaseType.easeOutCubic, "oncomplete", "ReachedStorehouse"));
	}

	void ReachedStorehouse() {

		LeaveBox();
		LowerBox();
	}

	void LeaveBox() {
		boxcarriedByForklift.SetActive(false);
		leftBox.SetActive(true);
	}

	void LowerBox() {
		// The box starts at its end position and tweens down by 0.03125 units at liftSpeed.
		leftBox.transform.position = originalLeftBoxEndPosition;
		iTween.MoveTo(leftBox.gameObject, iTween.Hash("position", originalLeftBoxPosition, "speed", liftSpeed, "easetype", iTween.EaseType.linear));
		float delay = 0.4f;
		// The reverse starts after 0.4 seconds, while the lowering tween is still running.
		StartCoroutine(DriveBackward(delay));
	}

	IEnumerator DriveBackward(float waitForSecs) {
		yield return new WaitForSeconds(waitForSecs);
		iTween.MoveTo(gameObject, iTween.Hash("position", originalPosition, "speed", speed, "easetype", iTween.EaseType.easeInCubic, "oncomplete", "HideCarriedBox"));
	}

	void HideCarriedBox() {
		isWorking = false;
		leftBox.SetActive(false);
		boxcarriedByForklift.SetActive(true);
	}

	// Use this for initialization
	void Start () {
		originalPosition = transform.position;
		originalLeftBoxEndPosition = leftBox.transform.position;
		originalLeftBoxPosition = originalLeftBoxEndPosition - leftBoxDistanceFromGround;
		// Taken before the first route end update, so the box keeps the same offset at any route
		// end.
		routedestDifference = originalLeftBoxEndPosition - routeEnd.transform.position;
		UpdateRouteEndAndLeftBoxPosition ();
	}

	public void UpdateRouteEndAndLeftBoxPosition() {
		// Uses level + 1, so level 19 gives 20 and selects the under-40 route end.
		if (Singleton<Storehouse>.Instance.level + 1 < 20)
			routeEnd.transform.position = routeEndStorehouseLevelLowerThan20.transform.position;
		else if (Singleton<Storehouse>.Instance.level + 1 < 40)
			routeEnd.transform.position = routeEndStorehouseLevelLowerThan40.transform.position;
		else
			routeEnd.transform.position = routeEndStorehouseGreaterEqual40.transform.position;

		originalLeftBoxEndPosition = routeEnd.transform.position + routedestDifference;
		originalLeftBoxPosition = originalLeftBoxEndPosition - leftBoxDistanceFromGround;
	}
}
