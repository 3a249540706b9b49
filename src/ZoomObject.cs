using UnityEngine;

/// <summary>
/// Scales its object with the drag distance that MouseDownTest reports.
/// </summary>
public class ZoomObject : MonoBehaviour {

	internal static ZoomObject instance;
	Vector3 orgScale;

	void Awake()
	{
		instance = this;
		orgScale = transform.localScale;
	}

	/// <summary>
	/// Scales from the starting scale by 1 + val, so a zero distance restores it.
	/// </summary>
	internal void ZoomMe(float val)
	{
		transform.localScale = orgScale * (1 + val);
	}
}
