using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

namespace Reason.rsUICtls
{
    /// <summary>A step of a UI animation; Begin is called when it starts, Step with the time since then until it reports it is done.</summary>
    public abstract class Animation
    {
        public TimeSpan Duration { get; protected set; }
        internal virtual void Begin() { }
        internal abstract bool Step(TimeSpan elapsed);
    }

    /// <summary>Waits for its duration.</summary>
    public class DelayAnimation : Animation
    {
        public DelayAnimation(TimeSpan duration) { Duration = duration; }
        internal override bool Step(TimeSpan elapsed) => elapsed >= Duration;
    }

    /// <summary>Works out the value between two values at a fraction (0-1) of the way.</summary>
    public abstract class Animator
    {
        public abstract object Interpolate(object from, object to, double fraction);
    }

    public class ColorAnimator : Animator
    {
        public override object Interpolate(object from, object to, double fraction)
        {
            Color a = (Color)from, b = (Color)to;
            int Mix(int x, int y) => (int)Math.Round(x + (y - x) * fraction);
            return Color.FromArgb(Mix(a.A, b.A), Mix(a.R, b.R), Mix(a.G, b.G), Mix(a.B, b.B));
        }
    }

    public class IntegerAnimator : Animator
    {
        public override object Interpolate(object from, object to, double fraction) =>
            (int)Math.Round((int)from + ((int)to - (int)from) * fraction);
    }

    /// <summary>Moves a property of an object from its value at the start to the given value over the duration; with no animator it sets the value at once.</summary>
    public class PropertyAnimation : Animation
    {
        readonly PropertyInfo property;
        readonly object target, value;
        readonly Animator animator;
        object from;

        public PropertyAnimation(string propertyName, object target, object value) : this(propertyName, target, value, TimeSpan.Zero, null) { }

        public PropertyAnimation(string propertyName, object target, object value, TimeSpan duration, Animator animator)
        {
            property = target.GetType().GetProperty(propertyName, BindingFlags.Public | BindingFlags.Instance)
                ?? throw new ArgumentException(target.GetType().Name + " has no property " + propertyName, nameof(propertyName));
            this.target = target;
            this.value = value;
            this.animator = animator;
            Duration = duration;
        }

        internal override void Begin() => from = property.GetValue(target, null);

        internal override bool Step(TimeSpan elapsed)
        {
            bool done = animator == null || elapsed >= Duration;
            property.SetValue(target, done ? value : animator.Interpolate(from, value, elapsed.TotalMilliseconds / Duration.TotalMilliseconds), null);
            return done;
        }
    }

    /// <summary>Runs its animations one after the other.</summary>
    public class AnimationSequence : Animation
    {
        readonly Animation[] steps;
        int current;
        TimeSpan currentStart;

        public AnimationSequence(params Animation[] animations)
        {
            steps = animations;
            foreach (var a in animations) Duration += a.Duration;
        }

        internal override void Begin() { current = 0; currentStart = TimeSpan.Zero; if (steps.Length > 0) steps[0].Begin(); }

        internal override bool Step(TimeSpan elapsed)
        {
            while (current < steps.Length && steps[current].Step(elapsed - currentStart))
            {
                currentStart += steps[current].Duration;
                if (++current < steps.Length) steps[current].Begin();
            }
            return current >= steps.Length;
        }
    }

    /// <summary>Runs animations on the UI thread's timer until each one ends.</summary>
    public class AnimationManager : IDisposable
    {
        readonly Timer timer = new Timer { Interval = 15 };
        readonly List<KeyValuePair<Animation, Stopwatch>> running = new List<KeyValuePair<Animation, Stopwatch>>();

        public AnimationManager() { timer.Tick += (s, e) => Tick(); }

        public bool Animating => running.Count > 0;
        public bool HasActiveAnimations => Animating;

        /// <summary>Starts an animation; its first step runs at once.</summary>
        public void Add(Animation animation)
        {
            animation.Begin();
            var clock = Stopwatch.StartNew();
            if (animation.Step(TimeSpan.Zero)) return;
            running.Add(new KeyValuePair<Animation, Stopwatch>(animation, clock));
            timer.Start();
        }

        public void RunSequence(AnimationSequence sequence) => Add(sequence);
        public void AnimateAsync(Animation animation) => Add(animation);

        /// <summary>Stops every running animation where it is.</summary>
        public void Clear() { running.Clear(); timer.Stop(); }
        public void Stop() => Clear();

        void Tick()
        {
            running.RemoveAll(r => r.Key.Step(r.Value.Elapsed));
            if (running.Count == 0) timer.Stop();
        }

        public void Dispose() { Clear(); timer.Dispose(); }
    }
}
