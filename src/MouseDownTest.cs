/*
 * While dragging on this object's collider, moves touchPoint to the cursor's world position and
 * zooms by its distance from the press point.
 */
using UnityEngine;

public class MouseDownTest : MonoBehaviour {
	
	public GameObject touchPoint;

	private Vector3 downPos;
	private Vector3 currentPos;

	private void Start () {
	}

	private void OnMouseDown() {
		downPos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
	}

	private void OnMouseDrag() {
		currentPos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
		touchPoint.transform.position = currentPos;



		float val = Vector3.Distance(currentPos, downPos);

		Debug.Log("M: " + val);

		ZoomObject.instance.ZoomMe(val);
	}
}
