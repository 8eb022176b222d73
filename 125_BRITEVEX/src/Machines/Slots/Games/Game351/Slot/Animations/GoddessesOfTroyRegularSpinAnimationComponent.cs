/*
 * For regular spins, appends a big-video step to both the manual and the autospin line animations
 * and stops the reels with GoddessesOfTroySlotStopAction. The two line overrides differ only in
 * the base method they extend, so a change to the big-video arguments must be made in both. The
 * stop action uses the regular spin config and sound model. The shared
 * GoddessesOfTroyBigVideoComponent supplies the detector, activator, sound and video object for
 * every action built here.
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
    using System;

    /// <summary>
    /// Cx component for regular spin animation
    /// </summary>
    public class GoddessesOfTroyRegularSpinAnimationComponent : RegularSpinAnimationComponent
    {
        /// <summary>
        /// Shared big-video component from the constructor, read on every build.
        /// </summary>
        private readonly GoddessesOfTroyBigVideoComponent _vidComponent;
        private readonly MachinesEventAggregator _aggregator;

        /// <summary>
        /// constructor
        /// </summary>
        /// <param name="vidComponent"></param>
        /// <param name="aggregator"></param>
        public GoddessesOfTroyRegularSpinAnimationComponent(GoddessesOfTroyBigVideoComponent vidComponent, MachinesEventAggregator aggregator)
            : base(null)
        {
            this._vidComponent = vidComponent;
            this._aggregator = aggregator;
        }

        /// <inheritdoc />
        protected override AbstractIntervalAction CreateAutoSpinsLineAnimation(BaseActionPlanBuilder apb, SpinResponseEx response, Func<IReelSoundModel> soundModelFactory)
        {
            // Autospin path: the big-video step follows the base autospin line animation.
            return base
                .CreateAutoSpinsLineAnimation(apb, response, soundModelFactory)
                .AppendBigVideoAction(
                    GameEnvironment.ReelEngine,
                    GameEnvironment.IconModel,
                    _vidComponent.SuperStackDetector,
                    response,
                    _vidComponent.BigVideoActivator,
                    _vidComponent.BigVideoSound);
        }

        /// <inheritdoc />
        protected override AbstractIntervalAction CreateLineAnimation(BaseActionPlanBuilder apb, SpinResponseEx response, Func<IReelSoundModel> soundModelFactory)
        {
            // Manual-spin path: the same big-video step is appended to the base line animation.
            return base
                .CreateLineAnimation(apb, response, soundModelFactory)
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
            // Same stop action as the bonus and scatter components, fed with the regular spin
            // config and sound model.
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
