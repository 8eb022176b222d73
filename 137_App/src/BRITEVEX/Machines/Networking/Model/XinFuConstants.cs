// Stand-in written from the program's callers: BRITEVEX.Machines.Networking.Model.XinFuConstants is used here but not held by this program.

namespace BRITEVEX.Machines.Networking.Model
{
    public partial class XinFuConstants
    {
        public static int[][] FreeSpinsWildReelsIndexes { get; set; }
    }
}
