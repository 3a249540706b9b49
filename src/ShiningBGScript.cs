/*
 * Spins the object about its local z axis by speed degrees per second, negated.
 */
using UnityEngine;

public class ShiningBGScript : MonoBehaviour {

	[Range(1,10)]
	public int speed=5;

	void Update () {
		transform.Rotate(new Vector3(0,0,-1) * Time.deltaTime * speed);
	}
}
