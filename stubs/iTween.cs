// Stands in for the iTween tweening plug-in: ScaleTo and ShakePosition, each run by an iTween component
// on the tweened object that the engine stand-in updates every frame, then the oncomplete callback.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
    private string kind;
    private Hashtable args;
    private float delay;
    private float time = 1f;
    private float elapsed;
    private bool begun;
    private Vector3 from;
    private Vector3 to;

    public static Hashtable Hash(params object[] args)
    {
        var hash = new Hashtable();
        for (int i = 0; i + 1 < args.Length; i += 2)
        {
            hash[args[i]] = args[i + 1];
        }
        return hash;
    }

    // Brings localScale to the given x, y (and z) over time seconds after delay.
    public static void ScaleTo(GameObject target, Hashtable args)
    {
        Launch(target, "scale", args);
    }

    // Shakes localPosition by up to x, y (and z) for time seconds, then puts it back where it was.
    public static void ShakePosition(GameObject target, Hashtable args)
    {
        Launch(target, "shake", args);
    }

    // A new tween replaces one of the same kind still running on the object.
    private static void Launch(GameObject target, string kind, Hashtable args)
    {
        foreach (iTween running in target.GetComponents<iTween>())
        {
            if (running.kind == kind)
            {
                running.enabled = false;
                Destroy(running);
            }
        }
        iTween tween = target.AddComponent<iTween>();
        tween.kind = kind;
        tween.args = args;
        tween.delay = Number(args, "delay", 0f);
        tween.time = Number(args, "time", 1f);
    }

    private static float Number(Hashtable args, string key, float otherwise)
    {
        return args.ContainsKey(key) ? Convert.ToSingle(args[key]) : otherwise;
    }

    private void Update()
    {
        elapsed += Time.deltaTime;
        if (elapsed < delay)
        {
            return;
        }
        if (!begun)
        {
            begun = true;
            from = kind == "scale" ? transform.localScale : transform.localPosition;
            to = kind == "scale"
                ? new Vector3(Number(args, "x", from.x), Number(args, "y", from.y), Number(args, "z", from.z))
                : new Vector3(Number(args, "x", 0f), Number(args, "y", 0f), Number(args, "z", 0f));
        }
        float t = time <= 0f ? 1f : Mathf.Clamp01((elapsed - delay) / time);
        if (kind == "scale")
        {
            transform.localScale = Vector3.Lerp(from, to, t);
        }
        else
        {
            // Alternating sides, dying down; exactly the old position at the end.
            float side = (int)(elapsed / EngineLoop.FrameLength) % 2 == 0 ? 1f : -1f;
            transform.localPosition = t < 1f ? from + to * ((1f - t) * side) : from;
        }
        if (t >= 1f)
        {
            enabled = false;
            Destroy(this);
            Complete();
        }
    }

    private void Complete()
    {
        if (!args.ContainsKey("oncomplete"))
        {
            return;
        }
        GameObject target = args.ContainsKey("oncompletetarget") ? (GameObject)args["oncompletetarget"] : gameObject;
        if (target != null)
        {
            LifeCycle.SendMessage(target, (string)args["oncomplete"]);
        }
    }
}
