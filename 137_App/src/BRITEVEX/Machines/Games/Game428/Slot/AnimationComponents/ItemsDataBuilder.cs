// Stand-in written from the program's callers: BRITEVEX.Machines.Games.Game428.Slot.AnimationComponents.ItemsDataBuilder is used here but not held by this program.

namespace BRITEVEX.Machines.Games.Game428.Slot.AnimationComponents
{
    public partial class ItemsDataBuilder
    {
        public ItemsDataBuilder() { }
        public ItemsDataBuilder(string arg0, int arg1) { }
    }
}
