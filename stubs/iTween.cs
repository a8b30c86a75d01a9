// Stand-in for iTween, the tween library that lives in the engine project: each call adds an iTween
// component that records the tween on its target; nothing is drawn, so nothing animates.
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
    public enum EaseType { linear, easeInOutBounce }

    public string type;
    public Hashtable args;

    public static Hashtable Hash(params object[] args)
    {
        Hashtable hash = new Hashtable();
        for (int i = 0; i < args.Length; i += 2) { hash[args[i]] = args[i + 1]; }
        return hash;
    }

    public static void PunchScale(GameObject target, Hashtable args) => Launch(target, "punchScale", args);
    public static void PunchPosition(GameObject target, Hashtable args) => Launch(target, "punchPosition", args);
    public static void FadeTo(GameObject target, float alpha, float time) => Launch(target, "fadeTo", Hash("alpha", alpha, "time", time));

    static void Launch(GameObject target, string type, Hashtable args)
    {
        iTween tween = target.AddComponent<iTween>();
        tween.type = type;
        tween.args = args;
    }
}
