/*
 * Event payloads sent through the events infrastructure for the progressive pearl feature. Each
 * type holds only readonly fields set in its constructor. WinLineSoundEvent and
 * EndFreespinPopupClosedEvent carry no data, so their type alone is the message. The events that
 * hold a WaitAction hand it to the receiver along with the intent or pearl state.
 */
namespace BRITEVEX.Machines.Slots.Games.Game352.Slot.Events
{
    #region using directives
    using Core.Controllers.Infra.Events;
    using Machines.Slots.Games.Game352.Slot.PayingPearls.Dto;
    using global::ReelsEngine.BaseGame;
    #endregion

    internal class ProgressiveUIStateEvent : IEvent
    {
        public readonly ProgressiveUIState State;

        public ProgressiveUIStateEvent(ProgressiveUIState state)
        {
            State = state;
        }
    }

    public class ShowProgressiveAnimEvent : IEvent
    {
        public readonly ShowProgressiveIntent Intent;
        /// <summary>
        /// Comes from the sender together with the intent. The free-spin component passes a new
        /// WaitAction into its progressive request for StartFreeSpins.
        /// </summary>
        public readonly WaitAction WaitForActionComplete;

        public ShowProgressiveAnimEvent(WaitAction waitForActionComplete, ShowProgressiveIntent intent)
        {
            WaitForActionComplete = waitForActionComplete;
            Intent = intent;
        }
    }

    public class FeatureDataTransferEvent : IEvent
    {
        public readonly FeatureDataTransferState TransferState;
        public readonly PearlIslandProgressiveStateInfo PearlStateInfo;

        public FeatureDataTransferEvent(PearlIslandProgressiveStateInfo pearlStateInfo, FeatureDataTransferState transferState)
        {
            PearlStateInfo = pearlStateInfo;
            TransferState = transferState;
        }
    }

    /// <summary>
    /// Pairs an animation id with the pearl state it applies to. FeatureAnimationTransferEvent
    /// carries an array of these.
    /// </summary>
    public class FeatureAnimationState
    {
        public readonly string AnimationId;
        public readonly PearlIslandProgressiveStateInfo State;

        public FeatureAnimationState(string animationId, PearlIslandProgressiveStateInfo state)
        {
            AnimationId = animationId;
            State = state;
        }
    }

    public class FeatureAnimationTransferEvent : IEvent
    {
        public readonly FeatureAnimationState[] Animations;
        public readonly WaitAction WaitingAction;

        /// <summary>
        /// The single-animation form wraps the id and state into a one-element array, so receivers
        /// read Animations as an array in both forms.
        /// </summary>
        public FeatureAnimationTransferEvent(string animationId, WaitAction waitingAction, PearlIslandProgressiveStateInfo pearlStateInfo)
        {
            Animations = new [] { new FeatureAnimationState(animationId, pearlStateInfo) };
            WaitingAction = waitingAction;
        }

        public FeatureAnimationTransferEvent(FeatureAnimationState[] animations, WaitAction waitingAction)
        {
            // The array is stored as given, so later changes to it by the caller show through the
            // event.
            Animations = animations;
            WaitingAction = waitingAction;
        }
    }

    public class WinLineSoundEvent : IEvent
    {
    }

    public class EndFreespinPopupClosedEvent : IEvent
    {
    }
}
