/*
 * Builds the series of actions that runs the bonus game after a spin. The series stops the
 * background sound, starts "BonusGameFeature", closes personal jackpot popups and runs the
 * injected bottom-panel action. It may then resume the game state machine, after which it
 * continues the background sound and publishes RestoreBonusFlowFinished. Whether the resume step
 * is included is decided from the current spin response when the builder is made, not when it
 * runs. The builder comes back unbuilt so the free spins animation component can append it to its
 * own series.
 */
using EventBus;
using EventBus.Extensions;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Monosyne.Ext;
using BRITEVEX.EventAggregator;
using BRITEVEX.Machines.Slots.Components;
using BRITEVEX.Machines.Slots.Components.Infra;
using BRITEVEX.Machines.Slots.Components.Sounds.BackgroundSound;
using BRITEVEX.Machines.Slots.Games.Common.Actions.Builders;
using BRITEVEX.Machines.Slots.Games.Common.FeatureManager.AbstractAction;
using BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent;
using BRITEVEX.Machines.Slots.Games.Common.ReelActions.Actions.Advanced;
using BRITEVEX.SlotEventDispatcher;
using BRITEVEX.Machines.Slots.Games.Common.ReelActions.Enumerations;
using BRITEVEX.AnimationActions;
using BRITEVEX.Machines.Slots.Games.Common.Animation.Actions.Audio;
using NewMinigameEngine.Events;
using Monosyne.Scene.V3;
// using Monosyne.Math; (a namespace the program does not hold; nothing of it is used here)
using BRITEVEX.Machines.Slots.Common.Routines;
using Monosyne.Helpers;
using BRITEVEX.AnimationActions.StateMachine;
using Messaging.Enums;
using Messaging.Packers;
using Messaging.Unpackers.SlotEvents.Signals;
using Monosyne.MonoBridge;
using Monosyne.MonoBridge.ActionTimers;
using Monosyne.Reels;
using Monosyne.Support;
using Monosyne.Time;
using SF.Common.Utils;
using BRITEVEX.Machines.Events.Networking.Leaderboard;
using BRITEVEX.Machines.Networking.Model;
// using BRITEVEX.ReelsEngine.ReelsEngine; (a namespace the program does not hold; nothing of it is used here)
using ContentSystem.Animation;
using SF.View;

namespace BRITEVEX.Machines.Games.Game488.Slot.AnimationComponents
{
    public class ChasingFirefliesBonusGameAnimationBuilder
    {
        private readonly IEventBusService _eventBusService;
        private readonly ISlotEventDispatcher _slotEventDispatcher;
        private readonly GameEnvironment _gameEnvironment;
        /// <summary>
        /// Action run in the series to re-enable the bottom panel; the free spins component builds
        /// it for the "BonusGameLockFeature" id that it disables after the reels stop.
        /// </summary>
        private readonly AbstractIntervalAction _enableBottomPanelByFeatureId;

        public ChasingFirefliesBonusGameAnimationBuilder(
            IEventBusService eventBusService,
            ISlotEventDispatcher slotEventDispatcher,
            GameEnvironment gameEnvironment,
            AbstractIntervalAction enableBottomPanelByFeatureId)
        {
            _eventBusService = eventBusService;
            _slotEventDispatcher = slotEventDispatcher;
            _gameEnvironment = gameEnvironment;
            _enableBottomPanelByFeatureId = enableBottomPanelByFeatureId;
        }

        /// <summary>
        /// Each call creates a new series builder for the given feature data. The conditional
        /// resume step depends on the response held at call time.
        /// </summary>
        public IActionBuilder GetBonusGameActionBuilder(FeaturesEventDto featuresEventDto)
        {
            var bonusGameActionBuilder = CompositeActionBuilder.CreateSeriesActionBuilder(featuresEventDto);
            bonusGameActionBuilder.Add(
                new FuncIntervalAction(() =>
                {
                    // Paired with ForceContinueSound later in the same series, so the background
                    // sound stays stopped while the feature start and panel steps run.
                    _eventBusService.PublishSimple("InternalSlot", BackgroundSoundConstants.ForceStopSound);
                }));

            bonusGameActionBuilder.Add(
                new StartFeatureAction("BonusGameFeature", 0, _slotEventDispatcher));

            bonusGameActionBuilder.Add(
                new FuncIntervalAction(() =>
                {
                    _eventBusService.PublishSimple("InternalSlot", "PersonalJackpots.CloseAllPopups");
                }));

            bonusGameActionBuilder.Add(
                _enableBottomPanelByFeatureId);

            // Resume is added only when all three checks pass. For example, with
            // RetriggerFreeSpinsWon = 3 the second check fails and the series goes straight from
            // the bottom-panel action to the sound step.
            if (!_gameEnvironment.ResponseHolder.CurrentResponse.Spin.NextSpinWillBeFirstFreeSpin
                && _gameEnvironment.ResponseHolder.CurrentResponse.Spin.RetriggerFreeSpinsWon == 0
                && !_gameEnvironment.ResponseHolder.CurrentResponse.Spin.WasFreeSpinsLastRound)
            {
                bonusGameActionBuilder.Add(
                    new FuncIntervalAction(() =>
                    {
                        _gameEnvironment.GameStateMachine.Resume();
                    }, true));
            }

            bonusGameActionBuilder.Add(
                new FuncIntervalAction(() =>
                {
                    _eventBusService.PublishSimple("InternalSlot", BackgroundSoundConstants.ForceContinueSound);
                }));

            bonusGameActionBuilder.Add(
                new FuncIntervalAction(() =>
                {
                    // Published on its own channel as the final step, so listeners see it only
                    // after the sound has been continued.
                    _eventBusService.PublishSimple("BRITEVEX.Machines:MachinesActivity", "RestoreBonusFlowFinished");
                }));

            return bonusGameActionBuilder;
        }
    }
}
