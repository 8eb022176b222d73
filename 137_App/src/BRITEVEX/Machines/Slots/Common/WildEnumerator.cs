// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Common.WildEnumerator is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Common
{
    public partial class WildEnumerator
    {
        public static dynamic WildSize { get; set; }
    }
}
