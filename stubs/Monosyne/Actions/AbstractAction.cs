// Stand-in for the Monosyne engine's action: begun, then stepped once a frame with the frame time (milliseconds)
// until it is done; End finishes it (applying its final effect) whether or not it ran to the end. Its duration is 0 unless
// it runs over time (an interval action); its time scale speeds up or slows down the frame time it is stepped with.
namespace Monosyne.Actions
{
    public abstract class AbstractAction
    {
        public bool IsDone { get; protected set; }

        public float DurationInMilliseconds { get; set; }

        /// <summary>How fast the action runs: the frame time is multiplied by it.</summary>
        public float TimeScale { get; set; } = 1f;

        /// <summary>Raised when the action begins.</summary>
        public event System.Action Beginning;

        public virtual void Begin()
        {
            IsDone = false;
            Beginning?.Invoke();
        }

        public virtual void End()
        {
            IsDone = true;
        }

        /// <summary>Advances the action by the frame time; true once it is done.</summary>
        public abstract bool Step(float lastUpdateTime);
    }
}
