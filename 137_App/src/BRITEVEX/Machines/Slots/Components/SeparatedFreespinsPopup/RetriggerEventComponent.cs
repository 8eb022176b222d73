// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Components.SeparatedFreespinsPopup.RetriggerEventComponent is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Components.SeparatedFreespinsPopup
{
    public partial class RetriggerEventComponent : global::BRITEVEX.Machines.Slots.Components.SlotComponentBase
    {
        /// <summary>
        /// Holds each event id's builder array; it starts empty and is only filled through
        /// AddBuilder, and subclasses read it.
        /// </summary>
        protected global::System.Collections.Generic.Dictionary<string, global::BRITEVEX.Machines.Slots.Games.Common.RetriggerEventsSystem.IRetriggerEventsBuilder[]> Builders { get; } = new global::System.Collections.Generic.Dictionary<string, global::BRITEVEX.Machines.Slots.Games.Common.RetriggerEventsSystem.IRetriggerEventsBuilder[]>();
        /// <summary>
        /// Writes through the indexer, so a second call with the same eventId replaces the earlier
        /// array instead of adding to it; a call with no builders stores an empty array.
        /// </summary>
        public void AddBuilder(string eventId, params global::BRITEVEX.Machines.Slots.Games.Common.RetriggerEventsSystem.IRetriggerEventsBuilder[] builders) => Builders[eventId] = builders;
    }
}
