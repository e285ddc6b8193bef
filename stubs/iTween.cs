// iTween, a Unity tweening plug-in that no package registry serves: a replacement written from the
// game's calls. A tween is a component on its target that takes a value from where it is to the
// target over `time` seconds of frames, eased, then sends the target the `oncomplete` message.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
    public enum EaseType
    {
        linear,
        easeInExpo,
        easeInElastic
    }

    string kind;
    Vector3 from, to;
    Color colorFrom, colorTo;
    float time, elapsed;
    EaseType easetype;
    string oncomplete;

    public static Hashtable Hash(params object[] args)
    {
        Hashtable table = new Hashtable();
        for (int i = 0; i + 1 < args.Length; i += 2)
            table[args[i]] = args[i + 1];
        return table;
    }

    public static void MoveTo(GameObject target, Hashtable args)
    {
        Launch(target, "move", target.transform.position, args);
    }

    public static void ScaleTo(GameObject target, Hashtable args)
    {
        Launch(target, "scale", target.transform.localScale, args);
    }

    public static void RotateTo(GameObject target, Hashtable args)
    {
        Launch(target, "rotate", target.transform.eulerAngles, args);
    }

    public static void ColorTo(GameObject target, Color color, float time)
    {
        iTween tween = Launch(target, "color", Vector3.zero, Hash("time", time));
        tween.colorFrom = target.GetComponent<SpriteRenderer>().color;
        tween.colorTo = color;
    }

    public static void Stop(GameObject target)
    {
        foreach (iTween tween in target.GetComponents<iTween>())
        {
            tween.enabled = false;
            Destroy(tween);
        }
    }

    static iTween Launch(GameObject target, string kind, Vector3 from, Hashtable args)
    {
        iTween tween = target.AddComponent<iTween>();
        tween.kind = kind;
        tween.from = from;
        tween.to = new Vector3(Value(args, "x", from.x), Value(args, "y", from.y), Value(args, "z", from.z));
        tween.time = Value(args, "time", 1);
        // Without an easetype the tween is linear here; the iTween plug-in's default ease is
        // easeOutExpo.
        tween.easetype = args.ContainsKey("easetype") ? (EaseType)args["easetype"] : EaseType.linear;
        tween.oncomplete = (string)args["oncomplete"];
        return tween;
    }

    static float Value(Hashtable args, string key, float otherwise)
    {
        return args.ContainsKey(key) ? Convert.ToSingle(args[key]) : otherwise;
    }

    void Update()
    {
        elapsed += Time.deltaTime;
        float t = Math.Min(1, elapsed / time);
        float k = t >= 1 ? 1 : Ease(t);
        Vector3 value = from + (to - from) * k;
        if (kind == "move")
            transform.position = value;
        else if (kind == "scale")
            transform.localScale = value;
        else if (kind == "rotate")
            transform.eulerAngles = value;
        else
            GetComponent<SpriteRenderer>().color = Color.Lerp(colorFrom, colorTo, k);
        if (t >= 1)
        {
            enabled = false;
            Destroy(this);
            if (oncomplete != null)
                gameObject.SendMessage(oncomplete);
        }
    }

    float Ease(float t)
    {
        if (easetype == EaseType.easeInExpo)
            return (float)Math.Pow(2, 10 * (t - 1));
        if (easetype == EaseType.easeInElastic)
            return (float)(-Math.Pow(2, 10 * (t - 1)) * Math.Sin((t - 1 - 0.075) * 2 * Math.PI / 0.3));
        return t;
    }
}
