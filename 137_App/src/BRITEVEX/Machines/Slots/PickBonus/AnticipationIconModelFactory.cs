// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.PickBonus.AnticipationIconModelFactory is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.PickBonus
{
    public partial class AnticipationIconModelFactory
    {
        public AnticipationIconModelFactory() { }
        public AnticipationIconModelFactory(int iconIndex) { }
    }
}
