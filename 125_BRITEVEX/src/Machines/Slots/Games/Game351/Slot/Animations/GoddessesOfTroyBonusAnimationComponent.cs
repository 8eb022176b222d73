/*
 * Extends the base bonus animation by appending a big-video step and by stopping the reels with
 * GoddessesOfTroySlotStopAction. Both draw on the shared GoddessesOfTroyBigVideoComponent. Its
 * super-stack detector, activator and sound feed the big-video step, while the detector and
 * big-video object go to the stop action along with the event aggregator. This game's free-spin,
 * regular-spin and scatter components pass the same set to the same stop action.
 */
namespace BRITEVEX.Machines.Slots.Games.Game351.Slot.Animations
{
    using global::ReelsEngine.BaseGame.Config;
    using global::ReelsEngine;
    using global::ReelsEngine.Sound;
    using Monosyne.Actions;
    using Monosyne.Actions.Interval;
    using Monosyne.Ext;
    using Monosyne.Ext.Actions;
    using Monosyne.Scene.V3;
    using Monosyne.Utils;
    using BRITEVEX.AnimationActions;
    using BRITEVEX.Machines.Networking.Model;
    using BRITEVEX.Machines.Slots.Components.Actions.Animations;
    using BRITEVEX.Machines.Slots.Components.Actions.Lines;
    using BRITEVEX.Machines.Slots.Components.Actions.Sounds;
    using BRITEVEX.Machines.Slots.Components.Actions.Stop;
    using BRITEVEX.Machines.Slots.Games.Common.BigVideo;
    using BRITEVEX.Machines.Slots.Games.Common.SuperStacks;
    using BRITEVEX.Machines.Slots.Games.Game351.Slot;
    using BRITEVEX.SlotEventDispatcher;
    using BRITEVEX.Machines.Slots.Games.Common.Vibration;

    /// <summary>
    /// Cx component for bonus animation
    /// </summary>
    public class GoddessesOfTroyBonusAnimationComponent : BonusAnimationComponent
    {
        /// <summary>
        /// Source of the super-stack detector, big-video activator, sound and video object; read
        /// each time an action is built.
        /// </summary>
        private readonly GoddessesOfTroyBigVideoComponent _vidComponent;
        /// <summary>
        /// Handed through to the stop action, which uses it when appending its decode step.
        /// </summary>
        private readonly MachinesEventAggregator _aggregator;

        /// <summary>
        /// constructor
        /// </summary>
        /// <param name="vidComponent"></param>
        /// <param name="aggregator"></param>
        public GoddessesOfTroyBonusAnimationComponent(GoddessesOfTroyBigVideoComponent vidComponent, MachinesEventAggregator aggregator)
        {
            this._vidComponent = vidComponent;
            this._aggregator = aggregator;
        }

        /// <inheritdoc />
        protected override AbstractIntervalAction CreateBonusAnimation(BaseActionPlanBuilder apb, SpinResponseEx response)
        {
            // The base bonus animation runs first, then the big-video step built for this response
            // through AppendBigVideoAction.
            return base
                .CreateBonusAnimation(apb, response)
                .AppendBigVideoAction(
                    GameEnvironment.ReelEngine,
                    GameEnvironment.IconModel,
                    _vidComponent.SuperStackDetector,
                    response,
                    _vidComponent.BigVideoActivator,
                    _vidComponent.BigVideoSound);
        }

        /// <inheritdoc />
        protected override AbstractIntervalAction CreateSlotStopAction(SpinResponseEx response)
        {
            // Passes the response itself as well as its view reels, so the stop action can look up
            // the super stack for the same spin.
            return new GoddessesOfTroySlotStopAction(
                GameEnvironment.ReelEngine,
                response.ViewReels,
                GameEnvironment.SlotEventDispatcher,
                this.GetRegularSpinConfig(),
                this.GameEnvironment.GameConfig.AnticipationConfig,
                this.GetRegularSoundModel(),
                this.GameEnvironment.AnticipatorActivator,
                this.Params.BonusIcons,
                response,
                _vidComponent.SuperStackDetector,
                _aggregator,
                _vidComponent.BigVideoObject);
        }
    }
}
