// Stand-in for the iTween tweening package: a tween is a component on the object it moves, turns
// or recolours, stepped each frame over its "time" and removed when done. A new tween of the same
// kind on an object replaces the running one.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
    public enum EaseType
    {
        linear,
        easeOutExpo,
        easeInExpo
    }

    string kind;
    Hashtable args;
    Vector3 fromPosition;
    float fromAngle;
    Color fromColor, toColor;
    float elapsed;

    public static Hashtable Hash(params object[] args)
    {
        var table = new Hashtable();
        for (int i = 0; i + 1 < args.Length; i += 2)
        {
            table[args[i]] = args[i + 1];
        }
        return table;
    }

    /// <summary>Moves to the world "x" and/or "y" given.</summary>
    public static void MoveTo(GameObject target, Hashtable args)
    {
        Begin(target, "move", args).fromPosition = target.transform.position;
    }

    /// <summary>Turns to the "z" angle given, the short way round.</summary>
    public static void RotateTo(GameObject target, Hashtable args)
    {
        Begin(target, "rotate", args).fromAngle = target.transform.eulerAngles.z;
    }

    /// <summary>Fades the colour of the object's material.</summary>
    public static void ColorTo(GameObject target, Color color, float time)
    {
        iTween tween = Begin(target, "color", Hash("time", time));
        tween.fromColor = target.GetComponent<Renderer>().material.color;
        tween.toColor = color;
    }

    static iTween Begin(GameObject target, string kind, Hashtable args)
    {
        foreach (Component running in target.components.ToArray())
        {
            if (running is iTween tween && tween.kind == kind)
            {
                Destroy(tween);
            }
        }
        iTween added = target.AddComponent<iTween>();
        added.kind = kind;
        added.args = args;
        return added;
    }

    void Update()
    {
        elapsed += Time.deltaTime;
        float duration = Number("time", 1);
        float t = duration <= 0 || elapsed >= duration ? 1 : Ease(elapsed / duration);
        if (kind == "move")
        {
            Vector3 p = transform.position;
            p.x = args.ContainsKey("x") ? Lerp(fromPosition.x, Number("x", 0), t) : p.x;
            p.y = args.ContainsKey("y") ? Lerp(fromPosition.y, Number("y", 0), t) : p.y;
            transform.position = p;
        }
        else if (kind == "rotate")
        {
            float turn = ((Number("z", 0) - fromAngle) % 360 + 540) % 360 - 180;
            transform.eulerAngles = new Vector3(0, 0, fromAngle + turn * t);
        }
        else
        {
            renderer.material.color = new Color(Lerp(fromColor.r, toColor.r, t), Lerp(fromColor.g, toColor.g, t), Lerp(fromColor.b, toColor.b, t), Lerp(fromColor.a, toColor.a, t));
        }
        if (elapsed >= duration)
        {
            Destroy(this);
        }
    }

    float Ease(float t)
    {
        switch (args.ContainsKey("easeType") ? (EaseType)args["easeType"] : EaseType.linear)
        {
            case EaseType.easeOutExpo:
                return 1 - (float)Math.Pow(2, -10 * t);
            case EaseType.easeInExpo:
                return (float)Math.Pow(2, 10 * (t - 1));
            default:
                return t;
        }
    }

    float Number(string key, float defaultValue)
    {
        return args.ContainsKey(key) ? Convert.ToSingle(args[key]) : defaultValue;
    }

    static float Lerp(float from, float to, float t)
    {
        return from + (to - from) * t;
    }
}
