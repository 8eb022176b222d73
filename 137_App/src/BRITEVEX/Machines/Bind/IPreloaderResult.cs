// Stand-in written from the program's callers: BRITEVEX.Machines.Bind.IPreloaderResult is used here but not held by this program.

namespace BRITEVEX.Machines.Bind
{
    public partial interface IPreloaderResult
    {
    }
}
