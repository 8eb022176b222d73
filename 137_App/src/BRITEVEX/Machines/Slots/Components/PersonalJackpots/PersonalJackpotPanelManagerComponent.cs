// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Components.PersonalJackpots.PersonalJackpotPanelManagerComponent is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Components.PersonalJackpots
{
    public partial class PersonalJackpotPanelManagerComponent : global::BRITEVEX.Machines.Slots.Components.SlotComponentBase
    {
        public string[] HandleTopics { get; set; }
    }
}
