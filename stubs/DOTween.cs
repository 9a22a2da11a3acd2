// Stand-in for DOTween (DG.Tweening), which no package registry serves: a small tween engine that
// the UnityEngine stand-in's frame loop drives. Tweens really change their values over time. Only
// the members that this project calls.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening;

/// <summary>
/// Starts at once unless it is appended to a sequence; its start value is taken when it starts.
/// </summary>
public class Tween {
    internal static readonly List<Tween> alive = new List<Tween>();
    internal readonly Component target;
    internal bool playing = true, inSequence, done;
    private readonly float duration;
    private readonly Func<Action<float>> begin;
    private Action<float> apply;
    private Action onComplete;
    private float elapsed;

    internal Tween(Component target, float duration, Func<Action<float>> begin) {
        this.target = target;
        this.duration = duration;
        this.begin = begin;
        alive.Add(this);
    }

    public Tween OnComplete(Action action) {
        onComplete = action;
        return this;
    }

    /// <summary>
    /// Moves the tween on by deltaTime; true once it has ended.
    /// </summary>
    internal virtual bool Step(float deltaTime) {
        if (!done && (elapsed += deltaTime) < duration) {
            Apply(elapsed / duration);
        } else {
            End(true);
        }
        return done;
    }

    internal void End(bool withCallbacks) {
        if (done) {
            return;
        }
        if (begin != null) {
            Apply(1f);
        }
        done = true;
        alive.Remove(this);
        if (withCallbacks && onComplete != null) {
            onComplete();
        }
    }

    private void Apply(float progress) {
        if (apply == null) {
            apply = begin();
        }
        apply(progress);
    }
}

/// <summary>
/// Plays its tweens one after another once Play is called.
/// </summary>
public class Sequence : Tween {
    private readonly List<Tween> tweens = new List<Tween>();
    private int current;

    internal Sequence() : base(null, 0f, null) {
        playing = false;
    }

    public Sequence Append(Tween tween) {
        tween.inSequence = true;
        tweens.Add(tween);
        return this;
    }

    public Sequence Play() {
        playing = true;
        return this;
    }

    internal override bool Step(float deltaTime) {
        if (current < tweens.Count && tweens[current].Step(deltaTime)) {
            current++;
        }
        if (current == tweens.Count) {
            End(true);
        }
        return done;
    }
}

public static class DOTween {
    public static Sequence Sequence() {
        return new Sequence();
    }

    /// <summary>
    /// Ends the running tweens of the target, or of its components, at their end values.
    /// </summary>
    public static void Complete(UnityEngine.Object target, bool withCallbacks) {
        foreach (var tween in Tween.alive.ToArray()) {
            if (tween.target != null && (tween.target == target || tween.target.gameObject == target)) {
                tween.End(withCallbacks);
            }
        }
    }

    internal static void Step(float deltaTime) {
        foreach (var tween in Tween.alive.ToArray()) {
            if (tween.playing && !tween.inSequence) {
                tween.Step(deltaTime);
            }
        }
    }
}

public static class ShortcutExtensions {
    public static Tween DOMoveX(this Transform transform, float endValue, float duration) {
        return To(transform, () => transform.position.x, x => {
            var position = transform.position;
            position.x = x;
            transform.position = position;
        }, endValue, duration);
    }

    public static Tween DOMoveY(this Transform transform, float endValue, float duration) {
        return To(transform, () => transform.position.y, y => {
            var position = transform.position;
            position.y = y;
            transform.position = position;
        }, endValue, duration);
    }

    public static Tween DOScale(this Transform transform, Vector3 endValue, float duration) {
        return new Tween(transform, duration, () => {
            var start = transform.localScale;
            return progress => transform.localScale = start + (endValue - start) * progress;
        });
    }

    /// <summary>
    /// Swells the scale by punch and back, ending at the scale it started from.
    /// </summary>
    public static Tween DOPunchScale(this Transform transform, Vector3 punch, float duration, int vibrato, float elasticity) {
        return new Tween(transform, duration, () => {
            var start = transform.localScale;
            return progress => transform.localScale = progress < 1f ? start + punch * (float) Math.Sin(Math.PI * progress) : start;
        });
    }

    public static Tween DOFade(this SpriteRenderer renderer, float endValue, float duration) {
        return To(renderer, () => renderer.color.a, alpha => {
            var color = renderer.color;
            color.a = alpha;
            renderer.color = color;
        }, endValue, duration);
    }

    public static Tween DOFade(this CanvasGroup group, float endValue, float duration) {
        return To(group, () => group.alpha, alpha => group.alpha = alpha, endValue, duration);
    }

    /// <summary>
    /// Takes the value from getter when the tween starts and hands setter each step toward endValue.
    /// </summary>
    private static Tween To(Component target, Func<float> getter, Action<float> setter, float endValue, float duration) {
        return new Tween(target, duration, () => {
            var start = getter();
            return progress => setter(start + (endValue - start) * progress);
        });
    }
}
