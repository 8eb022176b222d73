/*
 * During free spins, appends a big-video step to the base free-spin line animation and stops the
 * reels with GoddessesOfTroySlotStopAction. Unlike the regular-spin and bonus components, the stop
 * action gets the spin config and sound model handed in by the caller rather than the regular
 * ones. That way, free-spin timing and sounds reach the anticipation logic. All big-video parts
 * come from the shared GoddessesOfTroyBigVideoComponent.
 */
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

namespace BRITEVEX.Machines.Slots.Games.Game351.Slot.Animations
{
    /// <summary>
    /// Cx component for Freespins animation
    /// </summary>
    public class GoddessesOfTroyFreespinAnimationComponent : FreespinAnimationComponent
    {
        /// <summary>
        /// Shared big-video component; its detector, activator, sound and object are read on each
        /// build.
        /// </summary>
        private readonly GoddessesOfTroyBigVideoComponent _vidComponent;
        private readonly MachinesEventAggregator _aggregator;

        /// <summary>
        /// constructor
        /// </summary>
        /// <param name="vidComponent"></param>
        /// <param name="aggregator"></param>
        public GoddessesOfTroyFreespinAnimationComponent(GoddessesOfTroyBigVideoComponent vidComponent, MachinesEventAggregator aggregator)
        {
            this._vidComponent = vidComponent;
            this._aggregator = aggregator;
        }
        /// <inheritdoc />
        protected override AbstractIntervalAction BuildFreeSpinLineAction(SpinResponseEx response, ISpinConfig spinConfig)
        {
            // The base free-spin line action runs first, then the big-video step for this
            // response.
            return base
                .BuildFreeSpinLineAction(response, spinConfig)
                .AppendBigVideoAction(
                    GameEnvironment.ReelEngine,
                    GameEnvironment.IconModel,
                    _vidComponent.SuperStackDetector,
                    response,
                    _vidComponent.BigVideoActivator,
                    _vidComponent.BigVideoSound);
        }

        /// <inheritdoc />
        protected override AbstractIntervalAction CreateSlotStopAction(SpinResponseEx response, ISpinConfig spinConfig, IReelSoundModel soundModel)
        {
            // Inside the stop action, spinConfig decides whether anticipation runs at all and
            // supplies the normal per-reel stop delay.
            return new GoddessesOfTroySlotStopAction(
                GameEnvironment.ReelEngine,
                response.ViewReels,
                GameEnvironment.SlotEventDispatcher,
                spinConfig,
                GameEnvironment.GameConfig.AnticipationConfig,
                soundModel,
                GameEnvironment.AnticipatorActivator,
                Params.BonusIcons,
                response,
                _vidComponent.SuperStackDetector,
                _aggregator,
                _vidComponent.BigVideoObject);
        }
    }
}
