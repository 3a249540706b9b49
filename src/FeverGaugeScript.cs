/*
 * Drives the fever gauge slider. Each touch adds a fixed share, and when the slider reaches 1
 * fever mode turns on in GameManager, in the touch multiplier sprite and in the tint. The gauge
 * then drains back to 0 over 20 seconds. Touches are ignored until it has drained.
 */
using UnityEngine;

public class FeverGaugeScript : MonoBehaviour
{
    UISlider uiSlider;
    UIPanel uiPanel;
    float perClickValue;
    internal static FeverGaugeScript instance;
    bool isFeverModeActive;
    public GameObject feverIcon;
    int counter;
    float duration = 20;
    void Awake()
    {
        instance = this;
        feverIcon.SetActive(false);
        uiSlider = GetComponent<UISlider>();
        uiPanel = GetComponent<UIPanel>();
        // With feverModeLimit touches the slider fills from 0 to 1.
        perClickValue = 1f / WeedMoneyConstants.feverModeLimit;
    }
	
    internal void AddTouch()
    {
		if (!isFeverModeActive) {
			uiSlider.Value += perClickValue;
			if (uiSlider.Value == 1) {
				isFeverModeActive = true;

				FeverModeActive ();
			}
		}
    }

    void FeverModeActive()
    {
        Debug.Log("FeverMode Active");
        GameManager.instance.isFeverMode = true;
        GamePlayGUIController.instance.UpdateTouchMultiplier((int)Game.touchRateState);
        feverIcon.SetActive(true);
        GamePlayGUIController.instance.ChangeColor(1);
        
        uiPanel.StartTransition(UIPanelManager.SHOW_MODE.BringInForward);
        // The drain starts half a second after activation, and ReduceSlider then ticks every 0.5
        // s.
        Invoke("DecreaseFeverMode", 0.5f);
    }

    void DecreaseFeverMode()
    {
        uiPanel.StartTransition(UIPanelManager.SHOW_MODE.BringInForward);
        
        counter = 0;
        InvokeRepeating("ReduceSlider", 0.1f, 0.5f);
    }

    void ReduceSlider()
    {
        counter++;
        // Because duration is a float this step is 1 / 40 = 0.025. After 40 ticks 0.5 s apart a
        // full gauge is empty, and fever mode ends and the UI is restored.
        uiSlider.Value -= (1 / (2 * duration));
        if (counter == (2 * duration))
        {
            CancelInvoke("ReduceSlider");
            isFeverModeActive = false;
            GameManager.instance.isFeverMode = false;
            GamePlayGUIController.instance.UpdateTouchMultiplier((int)Game.touchRateState);
            GamePlayGUIController.instance.ChangeColor(0);
            
            uiPanel.StartTransition(UIPanelManager.SHOW_MODE.BringInBack);
            feverIcon.SetActive(false);
        }
    }

    internal void ResetFeverGauge()
    {
        uiSlider.Value = 0;
    }
}
