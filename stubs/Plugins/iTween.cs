// Stand-in for the third-party iTween script (not its code): only Hash and MoveTo, moving an
// object in a straight line to a position over a time, frame by frame.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
    Vector3 from;
    object target;
    float duration;
    float elapsed;

    public static Hashtable Hash(params object[] args)
    {
        Hashtable hash = new Hashtable();
        for (int i = 0; i + 1 < args.Length; i += 2)
            hash[args[i]] = args[i + 1];
        return hash;
    }

    // "position" is a Transform (followed while it moves) or a Vector3; "time" is in seconds.
    public static void MoveTo(GameObject target, Hashtable args)
    {
        iTween tween = target.AddComponent<iTween>();
        tween.from = target.transform.position;
        tween.target = args["position"];
        tween.duration = Convert.ToSingle(args["time"]);
    }

    void Update()
    {
        elapsed += Time.deltaTime;
        Vector3 to = target is Transform ? ((Transform)target).position : (Vector3)target;
        transform.position = Vector3.Lerp(from, to, elapsed / duration);
        if (elapsed >= duration)
            Destroy(this);
    }
}
