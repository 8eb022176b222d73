// Stand-in written from the program's callers: SlotEngine.IReelsIconsObject is used here but not held by this program.

namespace SlotEngine
{
    public partial interface IReelsIconsObject
    {
    }
}
