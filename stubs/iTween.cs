// Stand-in for iTween (tweening), which cannot be had here: a small working replacement of the
// moves src/ calls. A move runs linearly on its object's frames, then sends "oncomplete" to it.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
    Vector3 from;
    Vector3 to;
    float time;
    float elapsed;
    string oncomplete;

    /// <summary>Key, value, key, value, ...</summary>
    public static Hashtable Hash(params object[] args)
    {
        var hash = new Hashtable();
        for (int i = 0; i + 1 < args.Length; i += 2) hash[args[i]] = args[i + 1];
        return hash;
    }

    /// <summary>Moves to "position" over "time" seconds; a new move replaces one still running.</summary>
    public static void MoveTo(GameObject target, Hashtable args)
    {
        Stop(target);
        iTween tween = target.AddComponent<iTween>();
        tween.from = target.transform.position;
        tween.to = (Vector3)args["position"];
        tween.time = Convert.ToSingle(args["time"]);
        tween.oncomplete = args["oncomplete"] as string;
    }

    public static void Stop(GameObject target)
    {
        foreach (iTween tween in target.GetComponents<iTween>()) Destroy(tween);
    }

    void Update()
    {
        elapsed += Time.deltaTime;
        float done = time > 0 ? Mathf.Clamp(elapsed / time, 0f, 1f) : 1f;
        transform.position = Vector3.Lerp(from, to, done);
        if (done < 1f) return;
        Destroy(this);
        if (oncomplete != null) gameObject.SendMessage(oncomplete);
    }
}
