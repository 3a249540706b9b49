using UnityEngine;
using System.Collections;

/// <summary>
/// Debug harness for the short-number formatter and a MiniJSON parse, driven by two OnGUI buttons.
/// </summary>
public class BigIntegerFormatClass : MonoBehaviour {

	public ScottGarland.BigInteger bInt;
	string tempString;
	string returnVal;

	private string respString = "{\"request\":\"5555\",\"to\":[\"6666\",\"895654\",\"9999\"]}";

	void Start () {
		bInt=new ScottGarland.BigInteger("1831054687500000000000000000");
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// Abbreviates a decimal digit string by cutting whole groups of three. Truncates, never
	/// rounds: "1234567" gives "1M". Past nine digits a leading part of four or more digits
	/// recurses, so "1831054687500000000000000000" gives "1B" + "B" + "B", i.e. "1BBB".
	/// </summary>
	string FormatInteger(string tempString)
	{
		Debug.Log("Big Integer is: "+tempString.Length);

		if (tempString.Length > 9)
		{
			Debug.Log("Billion");
			// Four or more leading digits are shortened again instead of printed in full.
			if(tempString.Substring(0,tempString.Length - 9).Length<4)
			{
				return tempString.Substring(0,tempString.Length - 9)+"B";
			}
			else
			{
				Debug.Log("Reformatting String :" + tempString.Substring(0,tempString.Length - 9));
                return FormatInteger(tempString.Substring(0, tempString.Length - 9)) + "B";
			}
		}
		else if (tempString.Length > 6)
		{
			Debug.Log("Million");
			return tempString.Substring(0,tempString.Length - 6)+"M";
		}
		else if (tempString.Length > 3)
		{
			Debug.Log("Thousand");
			return tempString.Substring(0,tempString.Length - 3)+"K";
		}
		else
		{
			Debug.Log("Normal");
			return tempString;
		}
	}

	void TestFBResult()
	{


		Debug.Log(respString);
		
		IDictionary dict = (IDictionary)MiniJSON.Json.Deserialize (respString);
		
		Debug.Log (dict ["request"]);
		// Arrays from MiniJSON come back as ArrayList; "as" yields null if "to" is not an array.
		ArrayList toList = dict ["to"] as ArrayList;
		Debug.Log (toList.Count);
		if (toList.Count > 0) {
			for (int i=0; i<toList.Count; i++) {
				Debug.Log(toList[i]);
			}
		}
       
		
	}
	void OnGUI()
	{
		if(GUILayout.Button("Show Val"))
		{
			returnVal=FormatInteger(bInt.ToString());
			Debug.Log("Retun Value is: "+returnVal);
		}

		if(GUILayout.Button("Decode"))
		{
			TestFBResult();
		}


	}
}
