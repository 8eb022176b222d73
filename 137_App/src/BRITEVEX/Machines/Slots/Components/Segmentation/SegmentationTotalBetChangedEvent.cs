// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Components.Segmentation.SegmentationTotalBetChangedEvent (in the namespace of its state, which all its callers import) is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Components.Segmentation
{
    public partial class SegmentationTotalBetChangedEvent : global::Core.Controllers.Infra.Events.IEvent
    {
        public SegmentationTotalBetChangedEvent() { }
        public SegmentationTotalBetChangedEvent(string id, global::BRITEVEX.Machines.Slots.Components.Segmentation.SegmentationTotalBetChangedState emptySegment) { }
        public static bool TryGetSegmentState(global::Core.Controllers.Infra.Events.IEvent e, string segmentationFeatureId, out global::BRITEVEX.Machines.Slots.Components.Segmentation.SegmentationTotalBetChangedState segmentState) { segmentState = default; return default; }
    }
}
