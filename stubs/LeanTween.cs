// Replacement for the LeanTween tweening library: move, scaleX and scaleY tweens that really move or
// scale the object over the frames after their delay, eased, optionally going there and back.
// Like the library, it runs its tweens from a kept "~LeanTween" object's Update.
using System;
using System.Collections.Generic;
using UnityEngine;

public enum LeanTweenType { notUsed, linear, easeOutQuint, easeInOutSine, easeOutBack }

public class LTDescr
{
    internal enum Kind { Move, ScaleX, ScaleY }
    internal Transform target;
    internal Kind kind;
    internal Vector3 from, to;
    internal float toValue, time, delay, passed;
    internal LeanTweenType ease = LeanTweenType.linear;
    internal bool ignoreTimeScale, begun;
    internal int loops = -1;

    public LTDescr setEase(LeanTweenType easeType) { ease = easeType; return this; }
    public LTDescr setDelay(float seconds) { delay = seconds; return this; }
    public LTDescr setIgnoreTimeScale(bool ignore) { ignoreTimeScale = ignore; return this; }
    /// <summary>Goes there and back the given number of times; 0 goes on endlessly.</summary>
    public LTDescr setLoopPingPong(int count) { loops = count; return this; }

    /// <summary>Advances the tween by one frame; false once it has finished or its object is gone.</summary>
    internal bool Update()
    {
        if (target == null) return false;
        float dt = ignoreTimeScale ? Time.unscaledDeltaTime : Time.deltaTime;
        if (delay > 0f) { delay -= dt; return true; }
        if (!begun)
        {
            begun = true;
            from = kind == Kind.Move ? target.position : target.localScale;
            if (kind == Kind.ScaleX) to = new Vector3(toValue, from.y, from.z);
            if (kind == Kind.ScaleY) to = new Vector3(from.x, toValue, from.z);
        }
        passed += dt;
        float p = time > 0f ? passed / time : 1f, f;
        bool done;
        if (loops < 0) { done = p >= 1f; f = done ? 1f : p; }
        else
        {
            int leg = (int)p;
            done = loops > 0 && leg >= 2 * loops;
            f = done ? 0f : leg % 2 == 0 ? p - leg : 1f - (p - leg);
        }
        Vector3 value = Vector3.LerpUnclamped(from, to, Eased(f));
        if (kind == Kind.ScaleX) value = new Vector3(value.x, target.localScale.y, target.localScale.z);
        if (kind == Kind.ScaleY) value = new Vector3(target.localScale.x, value.y, target.localScale.z);
        if (kind == Kind.Move) target.position = value; else target.localScale = value;
        return !done;
    }

    float Eased(float f)
    {
        switch (ease)
        {
            case LeanTweenType.easeOutQuint: return 1f - Mathf.Pow(1f - f, 5f);
            case LeanTweenType.easeInOutSine: return -(Mathf.Cos(Mathf.PI * f) - 1f) / 2f;
            case LeanTweenType.easeOutBack: return 1f + 2.70158f * Mathf.Pow(f - 1f, 3f) + 1.70158f * Mathf.Pow(f - 1f, 2f);
            default: return f;
        }
    }
}

public class LeanTween : MonoBehaviour
{
    static readonly List<LTDescr> tweens = new List<LTDescr>();
    static LeanTween runner;

    static LTDescr Add(Transform target, LTDescr.Kind kind, Vector3 to, float toValue, float time)
    {
        if (runner == null)
        {
            GameObject go = new GameObject("~LeanTween");
            DontDestroyOnLoad(go);
            runner = go.AddComponent<LeanTween>();
        }
        LTDescr d = new LTDescr { target = target, kind = kind, to = to, toValue = toValue, time = time };
        tweens.Add(d);
        return d;
    }

    public static LTDescr move(GameObject gameObject, Vector3 to, float time) => Add(gameObject.transform, LTDescr.Kind.Move, to, 0f, time);
    /// <summary>
    /// This stub moves the RectTransform's world position like any transform, whereas the library
    /// tweens its anchored position.
    /// </summary>
    public static LTDescr move(RectTransform rectTrans, Vector3 to, float time) => Add(rectTrans, LTDescr.Kind.Move, to, 0f, time);
    public static LTDescr scaleX(GameObject gameObject, float to, float time) => Add(gameObject.transform, LTDescr.Kind.ScaleX, Vector3.zero, to, time);
    public static LTDescr scaleY(GameObject gameObject, float to, float time) => Add(gameObject.transform, LTDescr.Kind.ScaleY, Vector3.zero, to, time);

    void Update()
    {
        tweens.RemoveAll(t => !t.Update());
    }
}
