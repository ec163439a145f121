// Stands in for the Interpolate tween helper plug-in. new Interpolate.Position(target, from, to,
// duration, local) moves the target from 'from' to 'to' over 'duration' seconds of engine time
// (Time.time), a straight-line lerp, setting localPosition when 'local' is true and position otherwise.
// A driver component on the target's GameObject steps it every frame while that object is active.
using System.Collections.Generic;
using UnityEngine;

public class Interpolate
{
    public class Position
    {
        Transform target;
        Vector3 from, to;
        float duration, startTime;
        bool local;

        public Position(Transform target, Vector3 from, Vector3 to, float duration, bool local)
        {
            this.target = target;
            this.from = from;
            this.to = to;
            this.duration = duration;
            this.local = local;
            startTime = Time.time;
            Step();
            if (!Done)
            {
                InterpolateDriver driver = target.gameObject.GetComponent<InterpolateDriver>();
                if (driver == null)
                    driver = target.gameObject.AddComponent<InterpolateDriver>();
                driver.tweens.Add(this);
            }
        }

        internal bool Done { get; private set; }

        internal void Step()
        {
            float t = duration > 0f ? Mathf.Clamp01((Time.time - startTime) / duration) : 1f;
            Vector3 p = Vector3.Lerp(from, to, t);
            if (local)
                target.localPosition = p;
            else
                target.position = p;
            Done = t >= 1f;
        }
    }
}

// Steps the tweens of its GameObject once a frame (part of the Interpolate stand-in).
public class InterpolateDriver : MonoBehaviour
{
    internal List<Interpolate.Position> tweens = new List<Interpolate.Position>();

    void Update()
    {
        foreach (Interpolate.Position tween in tweens.ToArray())
        {
            tween.Step();
            if (tween.Done)
                tweens.Remove(tween);
        }
    }
}
