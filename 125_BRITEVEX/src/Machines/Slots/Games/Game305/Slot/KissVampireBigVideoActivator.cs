/*
 * Plays the block-win video by driving the state machine of one control node. Start sends an event
 * naming a state built from the icon, reel, row and packed block size, and Stop sends "default".
 * The length of the wait before Stop comes from the named state's enter action.
 */
using Monosyne.Events;
using Monosyne.Fsm;
using Monosyne.Scene.V3;
using ReelsEngine;

namespace BRITEVEX.Machines.Slots.Games.Game305.Slot
{
    public class KissVampireBigVideoActivator : IReelAnimationActivator
    {
        private readonly ControlNode _videoContainer;
        public ReelEngine Engine { get; set; }

        public KissVampireBigVideoActivator(ControlNode videoContainer, ReelEngine engine)
        {
            _videoContainer = videoContainer;
            Engine = engine;
        }

        public void Start(IReelActivatorParameters parameters)
        {
            _videoContainer.StateMachine.SendEvent(new ParamEvent<string>(GetStateName(parameters)));
        }

        public void Stop(IReelActivatorParameters parameters)
        {
            _videoContainer.StateMachine.SendEvent(new ParamEvent<string>("default"));
        }

        public float AnimationDuration(IReelActivatorParameters parameters)
        {
            var state = _videoContainer.StateMachine.FindStateById<BaseState>(GetStateName(parameters));
            // Returns 0 when the state or its enter action is missing.
            return state != null && state.EnterAction != null ? state.EnterAction.DurationInMilliseconds : 0;
        }

        private static string GetStateName(IReelActivatorParameters parameters)
        {
            // 33 splits into a repeat count of 3 and an animation number of 3, so icon 5 at reel
            // 1, row 0 names "icon_5_1_0_3_3"; only single-digit heights survive the split.
            var repeatCount = parameters.AnimationNumber % 10;
            var animName = (parameters.AnimationNumber - repeatCount) / 10;

            return string.Format("icon_{0}_{1}_{2}_{3}_{4}", parameters.IconIndex, parameters.ReelNumber, parameters.IconPosition, animName, repeatCount);
        }
    }
}
