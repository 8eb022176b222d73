// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Components.PersonalJackpots.PersonalJackpotKeysDto is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Components.PersonalJackpots
{
    public partial class PersonalJackpotKeysDto
    {
        public PersonalJackpotKeysDto() { }
        public virtual string JackpotIdPrefix { get; set; }
        public PersonalJackpotKeysDto(string arg0, string socialBonusType, string arg2, string empty) { }
        public virtual dynamic ResourcePrefix { get; set; }
    }
}
