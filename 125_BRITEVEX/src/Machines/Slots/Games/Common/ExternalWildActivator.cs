/*
 * Drives per-reel wild animations by posting state-machine events to one control node per reel.
 * The state chosen depends on the row where that reel's wild sits, set beforehand through
 * SetWildIconPositions. Start posts the row-specific wild state, Stop posts the default state, and
 * AnimationDuration reads the enter-action length of the state that Start would post.
 */
using Monosyne.Ext;
using Monosyne.Scene.V3;
using ReelsEngine;
using BRITEVEX.Machines.SlotEngine;

namespace BRITEVEX.Machines.Slots.Games.Common
{
    /// <summary>
    /// Animate wild symbols on external node input
    /// </summary>
    public class ExternalWildActivator : IReelAnimationActivator
    {
        /// <summary>
        /// Besides being posted by Stop, this state is also the fallback for any row other than 0,
        /// 1 or 2.
        /// </summary>
        private const string Default = "default";
        private const string TopState = "item_wild0";
        private const string CenterState = "item_wild1";
        private const string BottomState = "item_wild2";

        /// <summary>
        /// Indexed by reel number. Null entries are allowed and make every call for that reel a
        /// no-op.
        /// </summary>
        private readonly AbstractNode[] _reels;
        
        /// <summary>
        /// Must be set before Start or AnimationDuration, because both index it by reel number
        /// without a null check.
        /// </summary>
        private int[] _wildIconPositions;

        public ExternalWildActivator(AbstractNode[] reels)
        {
            _reels = reels;
        }

        public ReelEngine Engine { get; set; }

        public virtual void Start(IReelActivatorParameters parameters)
        {
            // Reel numbers past the end of the array, or reels without a node, are skipped
            // silently.
            if (parameters.ReelNumber >= _reels.Length || _reels[parameters.ReelNumber] == null)
            {
                return;
            }

            int iconPosition = _wildIconPositions[parameters.ReelNumber];
            ((ControlNode)_reels[parameters.ReelNumber]).PostStateMachineEvent(GetReelState(iconPosition));
        }

        public virtual void Stop(IReelActivatorParameters parameters)
        {
            if (parameters.ReelNumber >= _reels.Length || _reels[parameters.ReelNumber] == null)
            {
                return;
            }

            ((ControlNode)_reels[parameters.ReelNumber]).PostStateMachineEvent(Default);
        }

        public virtual float AnimationDuration(IReelActivatorParameters parameters)
        {
            if (parameters.ReelNumber >= _reels.Length || _reels[parameters.ReelNumber] == null)
            {
                return 0f;
            }

            int iconPosition = _wildIconPositions[parameters.ReelNumber];
            AbstractNode anim = _reels[parameters.ReelNumber];
            string animationId = GetReelState(iconPosition);
            // The state id is looked up with the same mapping Start uses, so the duration matches
            // the animation actually posted.
            Monosyne.Fsm.AbstractState animation = ((ControlNode)anim).StateMachine.FindStateById(animationId);

            if (animation == null || animation.EnterAction == null)
            {
                return 0f;
            }

            // Returns milliseconds as a float. A missing state or enter action yields 0.
            return animation.EnterAction.DurationInMilliseconds;
        }

        public void SetWildIconPositions(int[] wildPositions)
        {
            _wildIconPositions = wildPositions;
        }

        /// <summary>
        /// This maps the wild's row to a state name, for example 1 gives item_wild1. Any other
        /// value, such as -1 or 3, gives the default state.
        /// </summary>
        public virtual string GetReelState(int id)
        {
            switch (id)
            {
                case 0:
                    return TopState;
                case 1:
                    return CenterState;
                case 2:
                    return BottomState;
                default:
                    return Default;
            }
        }
    }
}
