// Replacement for the iTween tweening plug-in: Hash, ScaleTo, RotateBy and FadeTo. Each tween is a
// component on the tweened object and advances with the frame loop; a new tween of a kind replaces
// the object's running one of that kind, unless it has the same arguments: then it is dropped and
// the running one goes on.
using System;
using System.Collections;
using System.Linq;
using UnityEngine;

public class iTween : MonoBehaviour
{
    public enum LoopType { none, loop }

    public enum EaseType { linear, easeOutElastic }

    string kind;
    Hashtable args;
    Vector3 from, to;
    float time = 1f, elapsed;
    bool loop;
    EaseType ease;

    public static Hashtable Hash(params object[] args)
    {
        Hashtable hash = new Hashtable();
        for (int i = 0; i + 1 < args.Length; i += 2) hash[args[i]] = args[i + 1];
        return hash;
    }

    static float Number(Hashtable args, string key, float otherwise)
    {
        return args.ContainsKey(key) ? Convert.ToSingle(args[key]) : otherwise;
    }

    /// <summary>The new tween, or null when the running one of that kind has the same arguments.</summary>
    static iTween Begin(GameObject target, string kind, Hashtable args)
    {
        foreach (iTween old in target.GetComponents<iTween>().Where(t => t.kind == kind))
        {
            if (old.args.Count == args.Count && args.Keys.Cast<object>().All(k => Equals(old.args[k], args[k]))) return null;
            Destroy(old);
        }
        iTween tween = target.AddComponent<iTween>();
        tween.kind = kind;
        tween.args = args;
        tween.time = Number(args, "time", 1f);
        tween.loop = Equals(args["looptype"], LoopType.loop);
        tween.ease = args["easetype"] is EaseType e ? e : EaseType.linear;
        return tween;
    }

    /// <summary>Scales to "scale", or to "x" and "y" with the other axes kept.</summary>
    public static void ScaleTo(GameObject target, Hashtable args)
    {
        iTween tween = Begin(target, "scale", args);
        if (tween == null) return;
        Vector3 s = target.transform.localScale;
        tween.from = s;
        tween.to = args["scale"] is Vector3 v ? v : new Vector3(Number(args, "x", s.x), Number(args, "y", s.y), s.z);
    }

    /// <summary>Turns by whole turns about each axis, over "time" or at "speed" degrees a second.</summary>
    public static void RotateBy(GameObject target, Hashtable args)
    {
        iTween tween = Begin(target, "rotate", args);
        if (tween == null) return;
        tween.to = new Vector3(Number(args, "x", 0), Number(args, "y", 0), Number(args, "z", 0)) * 360f;
        if (args.ContainsKey("speed")) tween.time = tween.to.magnitude / Number(args, "speed", 1f);
    }

    /// <summary>Fades the alpha of the object's sprite colour to "amount".</summary>
    public static void FadeTo(GameObject target, Hashtable args)
    {
        iTween tween = Begin(target, "fade", args);
        if (tween == null) return;
        tween.from.x = target.GetComponent<SpriteRenderer>().color.a;
        tween.to.x = Number(args, "amount", 0);
    }

    float Progress(float t)
    {
        t = Mathf.Clamp01(t / time);
        if (ease == EaseType.linear || t == 0 || t == 1) return t;
        return (float)(Math.Pow(2, -10 * t) * Math.Sin((t - 0.075) * 2 * Math.PI / 0.3) + 1);
    }

    void Update()
    {
        float before = Progress(elapsed);
        elapsed += Time.deltaTime;
        if (loop && elapsed >= time)
        {
            elapsed -= time;
            before = 0;
        }
        float now = Progress(elapsed);
        if (kind == "scale") transform.localScale = from + (to - from) * now;
        if (kind == "rotate") transform.Rotate(to * (now - before));
        if (kind == "fade")
        {
            SpriteRenderer sprite = GetComponent<SpriteRenderer>();
            sprite.color = new Color(sprite.color.r, sprite.color.g, sprite.color.b, from.x + (to.x - from.x) * now);
        }
        if (!loop && elapsed >= time) Destroy(this);
    }
}
