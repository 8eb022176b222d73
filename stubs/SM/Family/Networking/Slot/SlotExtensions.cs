// Stand-in written from the program's callers: SM.Family.Networking.Slot.SlotExtensions is used here but not held by this program.

namespace SM.Family.Networking.Slot
{
    public static partial class SlotExtensions
    {
        public static dynamic ByIconIds<TT>(this global::System.Collections.Generic.IEnumerable<TT> self, int arg0) => default;
    }
}
