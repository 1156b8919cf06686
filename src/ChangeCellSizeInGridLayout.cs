/*
 * Scales this object's grid layout cell width once at start, leaving the cell height unchanged.
 */
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(GridLayoutGroup))]
public class ChangeCellSizeInGridLayout : MonoBehaviour {

	// Use this for initialization
	void Start () {
        GridLayoutGroup group = GetComponent<GridLayoutGroup>();
        // For example, a width of 100 with a factor of 1.5 becomes 150.
        float adjustX = group.cellSize.x * CameraSettings.GetAspectRange();
        GetComponent<GridLayoutGroup>().cellSize = new Vector2(adjustX, group.cellSize.y);
	}
}
