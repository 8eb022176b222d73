// Stand-in written from the program's callers: BRITEVEX.Clans.Arena.Logs.IImageProvider is used here but not held by this program.

namespace BRITEVEX.Clans.Arena.Logs
{
    public partial interface IImageProvider
    {
    }
}
