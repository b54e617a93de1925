// Stand-in for the iTween tween library, written from the scripts' calls: Hash builds the argument
// table, and ScaleTo brings localScale x and y to "x" and "y" over "time" seconds of game time.
// The ease is named only; the curve is linear.
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
    public enum EaseType { easeOutElastic }

    Vector3 from;
    Vector3 to;
    float time;
    float elapsed;

    public static Hashtable Hash(params object[] args)
    {
        Hashtable hash = new Hashtable();
        for (int i = 0; i + 1 < args.Length; i += 2)
        {
            hash[args[i]] = args[i + 1];
        }
        return hash;
    }

    // One tween per object: a newer ScaleTo takes over from the one running.
    public static void ScaleTo(GameObject target, Hashtable args)
    {
        iTween tween = target.GetComponent<iTween>() ?? target.AddComponent<iTween>();
        tween.from = target.transform.localScale;
        tween.to = new Vector3((float)args["x"], (float)args["y"], tween.from.z);
        tween.time = (float)args["time"];
        tween.elapsed = 0;
        tween.enabled = true;
    }

    void Update()
    {
        elapsed += Time.deltaTime;
        float t = elapsed >= time ? 1 : elapsed / time;
        transform.localScale = new Vector3(from.x + (to.x - from.x) * t, from.y + (to.y - from.y) * t, from.z);
        if (t >= 1)
        {
            enabled = false;
        }
    }
}
