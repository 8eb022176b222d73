// Stand-in written from the program's callers: Monosyne.FloatTween is used here but not held by this program.

namespace Monosyne
{
    public partial class FloatTween
    {
        public virtual float CurrentValue { get; set; }
        public virtual void Start(float start, float target, float duration, global::System.Func<float, float> quinticEaseInOut) { }
        public virtual global::SF.Common.TinyTween.TweenState State { get; set; }
        public virtual void Update(float dt) { }

        /// <summary>Stops the tween where it is (125/Saga's clouds).</summary>
        public virtual void Stop() => State = global::SF.Common.TinyTween.TweenState.Stopped;
    }
}
