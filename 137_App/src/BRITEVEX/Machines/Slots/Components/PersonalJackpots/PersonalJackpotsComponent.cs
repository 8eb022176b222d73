// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Components.PersonalJackpots.PersonalJackpotsComponent is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Components.PersonalJackpots
{
    public partial class PersonalJackpotsComponent : global::BRITEVEX.Machines.Slots.Components.SlotComponentBase
    {
        protected global::BRITEVEX.TextValueFormatter.Contracts.IValueFormatter Formatter { get; private set; }
        public void SetFormatter(global::BRITEVEX.TextValueFormatter.Contracts.IValueFormatter formatter) => Formatter = formatter;
        public global::System.Collections.Generic.Dictionary<int, PersonalJackpotKeysDto> KeysByMachineId { get; set; }
        public int StartIndex { get; set; }
    }
}
