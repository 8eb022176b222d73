// Stand-in written from the program's callers: BRITEVEX.Jackpot.API.Events.CompositeControllerCanvas is used here but not held by this program.

namespace BRITEVEX.Jackpot.API.Events
{
    public partial class CompositeControllerCanvas
    {
        public static int SnapshotLayer { get; set; }
    }
}
