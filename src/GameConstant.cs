using UnityEngine;

/// <summary>
/// Component with an empty Start and nothing else.
/// </summary>
public class GameConstant : MonoBehaviour
{
    // Use this for initialization
	void Start () 
    {
	
	}
}
