/*
 * When the slot enters idle during auto-play, asks the "BRITEVEX.StoriesSlot" event-bus handler
 * whether a cut scene is in progress, and lets the base autospin logic resume only when none is.
 * The request is awaited with StopToken, so stopping auto-play ends the wait with a cancellation
 * that is swallowed, while an InvalidOperationException from the publish is logged instead of
 * rethrown.
 */
using System;
using EventBus;
using EventBus.Request.Publish;
using BRITEVEX.Analytics;
using BRITEVEX.Machines.Contracts;
using BRITEVEX.Machines.Slots.Components.Autospins;
using XLog;

namespace BRITEVEX.Machines.Games.Game503.Slot
{
    internal class GetMeAStoryAutospinComponent : AutospinComponent
    {
        private readonly IEventBusPublisher _publisher;
        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(GetMeAStoryAutospinComponent));

        public GetMeAStoryAutospinComponent(MachinesEventAggregator machinesEventAggregator,
            RenvatraAnalytics analytics, IEventBusPublisher publisher)
            : base(machinesEventAggregator, analytics)
        {
            _publisher = publisher;
        }

        /// <summary>
        /// Being async void, any exception other than the two caught types escapes to the caller's
        /// synchronization context, and the base call runs only after the awaited reply arrives.
        /// </summary>
        protected override async void IdleOnEntered()
        {
            if (ShouldSkipContinueAutospin())
            {
                return;
            }

            try
            {
                var cutSceneStatus =
                    await _publisher.PublishRequest<CutSceneStatus>("BRITEVEX.StoriesSlot", "CutSceneInProgress",
                        global::EventBus.Events.Data.UnitSerializable.Nothing, StopToken).Task;
                // While a cut scene is running, this entry returns without resuming, and nothing
                // in this method tries again later.
                if (cutSceneStatus.InProgress)
                {
                    Log.Info("Skipping autospin resume due to slotostories acivity");
                    return;
                }

                base.IdleOnEntered();
            }
            catch (OperationCanceledException)
            {
                // Auto-play was stopped while waiting; nothing to resume.
            }
            catch (InvalidOperationException ex)
            {
                Log.Error($"{ex.GetType()} was thrown for publish request with message {ex.Message}");
            }
        }
    }
}
