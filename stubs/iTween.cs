// A small working replacement for iTween, written from its callers and not the original: MoveTo (x
// and/or y) and ColorTo (the alpha "a" of a GUIText) over "time" seconds, eased linearly, then
// "oncomplete" sent to "oncompletetarget" with "oncompleteparams". It runs as a behaviour on its
// target, so the engine's frame step drives it.
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
    public enum EaseType { easeOutBack, easeOutExpo, easeOutBounce }

    Hashtable args;
    Vector3 from;
    float fromAlpha, elapsed;

    public static Hashtable Hash(params object[] args)
    {
        Hashtable h = new Hashtable();
        for (int i = 0; i < args.Length; i += 2) { h[args[i]] = args[i + 1]; }
        return h;
    }

    public static void MoveTo(GameObject target, Hashtable args) { Launch(target, args); }

    public static void ColorTo(GameObject target, Hashtable args) { Launch(target, args); }

    static void Launch(GameObject target, Hashtable args)
    {
        iTween tween = target.AddComponent<iTween>();
        tween.args = args;
        tween.from = target.transform.position;
        tween.fromAlpha = target.guiText != null ? target.guiText.color.a : 1;
    }

    void Update()
    {
        elapsed += Time.deltaTime;
        float k = Math.Min(1, elapsed / Convert.ToSingle(args["time"]));
        Vector3 p = transform.position;
        if (args.Contains("x")) { p.x = from.x + (Convert.ToSingle(args["x"]) - from.x) * k; }
        if (args.Contains("y")) { p.y = from.y + (Convert.ToSingle(args["y"]) - from.y) * k; }
        transform.position = p;
        if (args.Contains("a") && gameObject.guiText != null) { gameObject.guiText.color.a = fromAlpha + (Convert.ToSingle(args["a"]) - fromAlpha) * k; }
        if (k < 1) { return; }
        Destroy(this);
        if (args.Contains("oncomplete"))
        {
            ((GameObject)(args["oncompletetarget"] ?? gameObject)).SendMessage((string)args["oncomplete"], args["oncompleteparams"]);
        }
    }
}
