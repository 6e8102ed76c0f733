/*
 * Stand-in for the NGUI interface kit: tweens. A UITweener waits its delay, then moves over its
 * duration on each Update, counting unscaled time so it keeps running while the game is paused
 * (Time.timeScale 0). At the end it disables itself and tells its onFinished listeners. Begin
 * adds the tween to an object or reuses the one there, restarts it and enables it;
 * ResetToBeginning puts it back at its start, so enabling it again replays it. TweenAlpha moves
 * value from `from` to `to`.
 */
using System.Collections.Generic;
using UnityEngine;

public abstract class UITweener : MonoBehaviour
{
    public float duration = 1f;
    public float delay;
    public List<EventDelegate> onFinished = new List<EventDelegate>();
    float elapsed;

    public static T Begin<T>(GameObject go, float duration, float delay) where T : UITweener
    {
        T tween = go.GetComponent<T>();
        if (tween == null) tween = go.AddComponent<T>();
        tween.duration = duration;
        tween.delay = delay;
        tween.elapsed = 0f;
        tween.enabled = true;
        return tween;
    }

    /// <summary>Back to the start: the clock (delay included) restarts and the value is the start value.</summary>
    public void ResetToBeginning()
    {
        elapsed = 0f;
        Sample(0f);
    }

    void Update()
    {
        elapsed += Time.unscaledDeltaTime;
        float t = elapsed - delay;
        if (t < 0f) return;
        float factor = duration > 0f ? System.Math.Min(t / duration, 1f) : 1f;
        Sample(factor);
        if (factor >= 1f)
        {
            enabled = false;
            EventDelegate.Execute(onFinished);
        }
    }

    /// <summary>Shows the tween at factor, 0 at its start and 1 at its end.</summary>
    protected abstract void Sample(float factor);
}

public class TweenAlpha : UITweener
{
    public float from = 1f;
    public float to = 1f;
    /// <summary>The current alpha.</summary>
    public float value = 1f;

    protected override void Sample(float factor)
    {
        value = from + (to - from) * factor;
    }
}
