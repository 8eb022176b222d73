/*
 * Builds the retrigger event that makes SegmentationTotalBetComponent refresh its segments: a
 * SimpleEventWithId with id UpdatedSegmentationTotalBet, carrying the feature name as string data.
 * The context argument is not used.
 */
using BRITEVEX.Machines.Slots.Games.Common.RetriggerEventsSystem;
using BRITEVEX.SlotEventDispatcher;
using Core.Controllers.Infra.Events;

namespace BRITEVEX.Machines.Slots.Components.Segmentation
{
    public class SegmentationTotalBetEventsBuilder : IRetriggerEventsBuilder
    {
        private readonly string _featureName;

        public SegmentationTotalBetEventsBuilder(string featureName)
        {
            _featureName = featureName;
        }

        public IEvent Build(RetriggerEventContext context)
        {
            return new SimpleEventWithId("UpdatedSegmentationTotalBet", new global::Core.Controllers.Infra.Events.StringEventData { Value = _featureName });
        }
    }
}
