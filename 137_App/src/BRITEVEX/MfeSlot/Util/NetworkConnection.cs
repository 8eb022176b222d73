// Stand-in written from the program's callers: BRITEVEX.MfeSlot.Util.NetworkConnection is used here but not held by this program.

namespace BRITEVEX.MfeSlot.Util
{
    public enum NetworkConnection
    {
        None
    }
}
