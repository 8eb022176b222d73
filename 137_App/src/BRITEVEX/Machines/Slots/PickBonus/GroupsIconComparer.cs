// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.PickBonus.GroupsIconComparer is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.PickBonus
{
    public partial class GroupsIconComparer
    {
        public GroupsIconComparer() { }
        public GroupsIconComparer(dynamic arg0, dynamic iconComparer) { }
    }
}
