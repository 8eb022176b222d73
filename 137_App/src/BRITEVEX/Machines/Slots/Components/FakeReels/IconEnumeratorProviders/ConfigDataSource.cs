// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Components.FakeReels.IconEnumeratorProviders.ConfigDataSource is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Components.FakeReels.IconEnumeratorProviders
{
    public partial class ConfigDataSource
    {
        public static dynamic Random { get; set; }
        public static dynamic SlotParams { get; set; }
    }
}
