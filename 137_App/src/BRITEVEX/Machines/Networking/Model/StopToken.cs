// Stand-in written from the program's callers: BRITEVEX.Machines.Networking.Model.StopToken is used here but not held by this program.

namespace BRITEVEX.Machines.Networking.Model
{
    public partial class StopToken
    {
        public static bool IsCancellationRequested { get; set; }
    }
}
