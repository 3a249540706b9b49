/*
 * Declares empty handlers for strain, equipment and investment item selection.
 */
using UnityEngine;

public class StrainPopUp : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
		
	}
	
	
	void StrinItemSelected()
	{
	}
	
	void EquipItemSelected()
	{
	}
	
	void InvestItemSelected()
	{
	}
}
