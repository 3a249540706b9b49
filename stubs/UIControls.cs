// Stand-in for the 2D UI package the scripts were written against (sprite texts, packed sprites,
// sliders, panels, buttons and scroll lists): a small working replacement that keeps what each
// control shows and calls the handlers that buttons and lists name.
using System.Collections.Generic;
using UnityEngine;

public class SpriteText : MonoBehaviour
{
    public string Text = "";
}

/// <summary>Keeps the index of the animation (frame) it shows.</summary>
public class PackedSprite : MonoBehaviour
{
    public int shownAnim;

    public void PlayAnim(int index)
    {
        shownAnim = index;
    }
}

public class UISlider : MonoBehaviour
{
    float value;

    /// <summary>Clamped to 0..1.</summary>
    public float Value
    {
        get { return value; }
        set { this.value = value < 0 ? 0 : value > 1 ? 1 : value; }
    }
}

public static class UIPanelManager
{
    public enum SHOW_MODE
    {
        BringInForward,
        BringInBack
    }
}

/// <summary>BringInForward shows the panel, BringInBack hides it.</summary>
public class UIPanel : MonoBehaviour
{
    public bool shown;

    public void StartTransition(UIPanelManager.SHOW_MODE mode)
    {
        shown = mode == UIPanelManager.SHOW_MODE.BringInForward;
    }
}

/// <summary>A press calls methodToInvoke on scriptWithMethodToInvoke; a disabled button ignores it.</summary>
public class UIButton : MonoBehaviour
{
    public enum CONTROL_STATE
    {
        NORMAL,
        DISABLED
    }

    public MonoBehaviour scriptWithMethodToInvoke;
    public string methodToInvoke = "";
    public CONTROL_STATE controlState;

    public void SetControlState(CONTROL_STATE state)
    {
        controlState = state;
    }

    public virtual void Press()
    {
        if (controlState != CONTROL_STATE.DISABLED && scriptWithMethodToInvoke != null)
        {
            Engine.Send(scriptWithMethodToInvoke, methodToInvoke);
        }
    }
}

public interface IUIListObject
{
    GameObject gameObject { get; }
    string name { get; set; }
}

public class UIListItem : UIButton, IUIListObject
{
    internal UIScrollList list;

    GameObject IUIListObject.gameObject
    {
        get { return gameObject; }
    }

    /// <summary>An item in a list is selected there and the list's handler runs.</summary>
    public override void Press()
    {
        if (list == null)
        {
            base.Press();
        }
        else if (controlState != CONTROL_STATE.DISABLED)
        {
            list.SelectedItem = this;
            Engine.Send(list.scriptWithMethodToInvoke, list.methodToInvoke);
        }
    }
}

/// <summary>
/// Items are clones of prefabs, placed under the child "Mover". The prefabs the scene lists in
/// prefabItems are created at Start.
/// </summary>
public class UIScrollList : MonoBehaviour
{
    public MonoBehaviour scriptWithMethodToInvoke;
    public string methodToInvoke = "";
    public bool clipContents;
    public GameObject[] prefabItems = new GameObject[0];
    readonly List<UIListItem> items = new List<UIListItem>();

    public IUIListObject SelectedItem { get; set; }

    void Start()
    {
        foreach (GameObject prefab in prefabItems)
        {
            CreateItem(prefab);
        }
    }

    public IUIListObject CreateItem(GameObject prefab)
    {
        Transform mover = transform.FindChild("Mover");
        if (mover == null)
        {
            mover = new GameObject("Mover").transform;
            mover.parent = transform;
        }
        var clone = (GameObject)Object.Instantiate(prefab, mover.position, Quaternion.identity);
        clone.transform.parent = mover;
        UIListItem item = clone.GetComponent<UIListItem>();
        item.list = this;
        items.Add(item);
        return item;
    }

    /// <summary>Null past the last item.</summary>
    public IUIListObject GetItem(int index)
    {
        return index >= 0 && index < items.Count ? items[index] : null;
    }
}
