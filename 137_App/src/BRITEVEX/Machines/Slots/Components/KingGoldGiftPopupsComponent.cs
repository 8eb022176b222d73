// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Components.KingGoldGiftPopupsComponent is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Components
{
    public partial class KingGoldGiftPopupsComponent : global::BRITEVEX.Machines.Slots.Components.SlotComponentBase
    {
    }
}
