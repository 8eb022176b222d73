// Stand-in for the Monosyne engine's interval action: it counts its elapsed time and is done when Update says so
// (by default once its duration has elapsed); an action that finishes by itself is ended by its last Step. Done is
// raised when it ends.
using System;
using System.Collections.Generic;

namespace Monosyne.Actions.Interval
{
    public abstract class AbstractIntervalAction : AbstractAction
    {
        /// <summary>The duration in seconds.</summary>
        public float DurationInSeconds
        {
            get => DurationInMilliseconds / 1000f;
            set => DurationInMilliseconds = value * 1000f;
        }

        /// <summary>Raised when the action ends.</summary>
        public event Action Done;

        public override void End()
        {
            base.End();
            Done?.Invoke();
        }

        public float ElapsedTime { get; protected set; }

        public override void Begin()
        {
            base.Begin();
            ElapsedTime = 0;
        }

        public override bool Step(float lastUpdateTime)
        {
            if (IsDone)
                return true;
            lastUpdateTime *= TimeScale;
            ElapsedTime += lastUpdateTime;
            if (Update(ElapsedTime, lastUpdateTime))
            {
                IsDone = true;
                End();
            }
            return IsDone;
        }

        public AbstractIntervalAction WithDuration(float durationInMilliseconds)
        {
            DurationInMilliseconds = durationInMilliseconds;
            return this;
        }

        public virtual IReadOnlyList<AbstractAction> GetInnerActions() => Array.Empty<AbstractAction>();

        /// <summary>True when the action is done.</summary>
        protected virtual bool Update(float elapsedTime, float lastUpdateTime) => elapsedTime >= DurationInMilliseconds;
    }
}
