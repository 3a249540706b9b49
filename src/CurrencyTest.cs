/*
 * Logs val formatted as a number and as currency each time the on-screen button is pressed.
 */
using UnityEngine;

public class CurrencyTest : MonoBehaviour {
	private string s;
	public float val = 1000.65f;

	private void OnGUI() {
		if (GUILayout.Button ("Show Value")) {
			ConvertToCurrency(val);
		}
	}

	private void ConvertToCurrency (float _val) {
		s = _val.ToString("n2");

		print(s);



		s = string.Format("{0:C}", _val);
		print(s);
		
		
		// A string ignores the C specifier, so this prints s unchanged.
		print (string.Format("{0:C}",s));
	}
}
