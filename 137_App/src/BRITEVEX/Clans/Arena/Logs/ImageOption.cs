// Stand-in written from the program's callers: BRITEVEX.Clans.Arena.Logs.ImageOption is used here but not held by this program.

namespace BRITEVEX.Clans.Arena.Logs
{
    public partial class ImageOption
    {
    }
}
