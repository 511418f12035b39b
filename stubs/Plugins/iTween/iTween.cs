// Stand-in for the iTween plug-in (global namespace). Own code written from the project's callers.
// A tween is an iTween component added to its target: each frame it moves on by Time.deltaTime along
// the "easetype" curve until "time" seconds are over, then removes itself. MoveTo moves the target's x
// to "x" (its local position with "islocal"); ValueTo goes from "from" to "to" and hands each value to
// the method named "onupdate" of the target's scripts (by name, private ones too, as a Unity message).
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
    public enum EaseType
    {
        easeOutSine
    }

    private Hashtable m_Args;
    private bool m_Move;
    private float m_From;
    private float m_To;
    private float m_Elapsed;

    // Name, value, name, value, ...
    public static Hashtable Hash(params object[] args)
    {
        Hashtable table = new Hashtable();
        for (int i = 0; i + 1 < args.Length; i += 2)
        {
            table[args[i]] = args[i + 1];
        }
        return table;
    }

    public static void MoveTo(GameObject target, Hashtable args)
    {
        Transform t = target.transform;
        Begin(target, args, true, IsLocal(args) ? t.localPosition.x : t.position.x, Convert.ToSingle(args["x"]));
    }

    public static void ValueTo(GameObject target, Hashtable args)
    {
        Begin(target, args, false, Convert.ToSingle(args["from"]), Convert.ToSingle(args["to"]));
    }

    private static void Begin(GameObject target, Hashtable args, bool move, float from, float to)
    {
        iTween tween = target.AddComponent<iTween>();
        tween.m_Args = args;
        tween.m_Move = move;
        tween.m_From = from;
        tween.m_To = to;
    }

    private static bool IsLocal(Hashtable args)
    {
        return args.ContainsKey("islocal") && (bool)args["islocal"];
    }

    void Update()
    {
        m_Elapsed += Time.deltaTime;
        float time = Convert.ToSingle(m_Args["time"]);
        float k = time > 0 ? Math.Min(1f, m_Elapsed / time) : 1f;
        // easeOutSine, the one curve the callers ask for.
        float value = m_From + (m_To - m_From) * (float)Math.Sin(k * Math.PI / 2);
        if (m_Move)
        {
            Transform t = transform;
            if (IsLocal(m_Args))
            {
                t.localPosition = new Vector3(value, t.localPosition.y, t.localPosition.z);
            }
            else
            {
                t.position = new Vector3(value, t.position.y, t.position.z);
            }
        }
        else if (m_Args["onupdate"] is string method)
        {
            PluginMessages.Send(gameObject, method, value);
        }
        if (k >= 1f)
        {
            Destroy(this);
        }
    }
}
