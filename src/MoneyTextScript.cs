/*
 * Plays one pooled money text: it runs the panel transitions, floats the text up to y 2 over 1.6
 * seconds, then Reset hides it and parks it at (20, 20, -2.1).
 */
using UnityEngine;

public class MoneyTextScript : MonoBehaviour {
	
private UIPanel uiPanel;
	// Use this for initialization
	void Awake () 
	{
		uiPanel = GetComponent<UIPanel>();
	}
	
	internal void StartMoneyTransition()
	{
		uiPanel.StartTransition(UIPanelManager.SHOW_MODE.BringInForward);
		uiPanel.StartTransition(UIPanelManager.SHOW_MODE.BringInBack);
		iTween.MoveTo(gameObject,iTween.Hash("y",2f,"easeType",iTween.EaseType.linear,"time",1.6f));
		// Reset waits slightly longer than the 1.6-second move, so the move finishes first.
		Invoke("Reset",1.65f);
	}
	
	void Reset()
	{
		gameObject.SetActive(false);
		uiPanel.StartTransition(UIPanelManager.SHOW_MODE.BringInForward);
		gameObject.transform.position = new Vector3(20,20,-2.1f);
	}
	
}
