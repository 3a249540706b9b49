using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

/// <summary>
/// What a player does on the screen, as typed commands: taps, button presses, list rows, the
/// debug panels' GUI buttons, drags, and a read of what the screen shows.
/// </summary>
static class Player
{
    /// <summary>Runs one command line; false for quit.</summary>
    internal static bool Execute(string line)
    {
        string[] word = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        switch (word.Length == 0 ? "" : word[0])
        {
            case "":
                break;
            case "tap":
                Tap(word.Length > 1 ? int.Parse(word[1]) : 1);
                break;
            case "click":
                Click(word[1]);
                break;
            case "pick":
                Pick(word[1], int.Parse(word[2]));
                break;
            case "gui":
                Engine.PressGUI(line.Substring(line.IndexOf("gui") + 3).Trim());
                break;
            case "drag":
                Drag(Number(word[1]), Number(word[2]), Number(word[3]), Number(word[4]));
                break;
            case "show":
                Console.Write(Show());
                break;
            case "quit":
                return false;
            default:
                Console.WriteLine("Commands: tap [N], click METHOD, pick strain|equip|invest ROW, gui LABEL, drag X1 Y1 X2 Y2, wait SECONDS, show, quit");
                break;
        }
        return true;
    }

    /// <summary>Each tap reaches the plant unless the input blocker in front of it is on.</summary>
    internal static void Tap(int count)
    {
        for (int i = 0; i < count; i++)
        {
            Touch(GameObject.Find("Plant"), "OnMouseDown");
        }
    }

    internal static void Click(string method)
    {
        foreach (GameObject go in Engine.scene.ToArray())
        {
            UIButton button = go.GetComponent<UIButton>();
            if (button != null && button.methodToInvoke == method && go.activeInHierarchy)
            {
                button.Press();
                return;
            }
        }
        Console.WriteLine("No button calls " + method);
    }

    internal static void Pick(string list, int row)
    {
        UIScrollList scrollList = list == "strain" ? ListItemController.instance.strainList
            : list == "equip" ? ListItemController.instance.equipList : ListItemController.instance.investList;
        ((UIListItem)scrollList.GetItem(row))?.Press();
    }

    /// <summary>Presses the zoom object at screen point 1 and drags to point 2.</summary>
    internal static void Drag(float x1, float y1, float x2, float y2)
    {
        GameObject zoom = GameObject.Find("ZoomObject");
        Input.mousePosition = new Vector3(x1, y1, 0);
        if (Touch(zoom, "OnMouseDown"))
        {
            Input.mousePosition = new Vector3(x2, y2, 0);
            zoom.SendMessage("OnMouseDrag");
        }
    }

    static bool Touch(GameObject target, string message)
    {
        if (MainCameraScript.instance.inputBlocker.enabled)
        {
            return false;
        }
        target.SendMessage(message);
        return true;
    }

    /// <summary>
    /// Each object on screen by name: texts, slider values and sprite frames, then the panels
    /// shown. An object under a hidden panel is not on screen.
    /// </summary>
    internal static string Show()
    {
        var shown = new List<string>();
        var lines = new System.Text.StringBuilder();
        foreach (GameObject go in Engine.scene.ToArray())
        {
            if (!go.activeInHierarchy || Hidden(go.transform.parent))
            {
                continue;
            }
            SpriteText text = go.GetComponent<SpriteText>();
            UISlider slider = go.GetComponent<UISlider>();
            PackedSprite sprite = go.GetComponent<PackedSprite>();
            UIPanel panel = go.GetComponent<UIPanel>();
            string name = Row(go.transform.parent) + go.name;
            if (text != null && text.Text != "") lines.AppendLine(name + ": " + text.Text.Replace("\n", " "));
            if (slider != null) lines.AppendLine(name + ": slider " + slider.Value.ToString("0.000", CultureInfo.InvariantCulture));
            if (sprite != null) lines.AppendLine(name + ": frame " + sprite.shownAnim);
            if (panel != null && panel.shown) shown.Add(go.name);
        }
        lines.AppendLine("panels shown: " + string.Join(", ", shown));
        return lines.ToString();
    }

    /// <summary>"ROW/" for a part of a list row, named by its row.</summary>
    static string Row(Transform t)
    {
        for (; t != null; t = t.parent)
        {
            if (t.gameObject.GetComponent<UIListItem>() != null)
            {
                return t.name + "/";
            }
        }
        return "";
    }

    static bool Hidden(Transform t)
    {
        for (; t != null; t = t.parent)
        {
            UIPanel panel = t.gameObject.GetComponent<UIPanel>();
            if (panel != null && !panel.shown)
            {
                return true;
            }
        }
        return false;
    }

    static float Number(string text)
    {
        return float.Parse(text, CultureInfo.InvariantCulture);
    }
}
