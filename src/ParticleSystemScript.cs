using UnityEngine;

public class ParticleSystemScript : MonoBehaviour {

	[Range(1,100)]
	public int speed;
	Vector3 pos;
	// Use this for initialization
	void Start () {
		pos = transform.position;
	}
	
	// Update is called once per frame
	void Update () {
	
		// Moves right at speed units per second until x reaches 10, then snaps back to the start
		// position.
		if(transform.position.x<10){
			transform.Translate(Vector3.right * Time.deltaTime * speed);
		} else {
			transform.position = pos;
		}
	}
}
