/*
 * Two on-screen buttons step the attached UISlider's Value by 0.05, tracked in val.
 */
using UnityEngine;

public class SliderScript : MonoBehaviour {

	UISlider s;
	private void Start () {
		s = gameObject.GetComponent<UISlider>();
		// val is still zero here, so the slider starts at zero.
		s.Value = val;
	}
	
	private void OnGUI () {
		if (GUILayout.Button ("Increase")) {
			IncreaseSlider ();
		}

		if (GUILayout.Button ("Decrease")) {
			DecreaseSlider ();
		}
	}

	float val;
	private void IncreaseSlider () {
		val = val + 0.05f;
		s.Value = val;
	}

	private void DecreaseSlider () {
		val = val - 0.05f;
		s.Value = val;
	}
}
