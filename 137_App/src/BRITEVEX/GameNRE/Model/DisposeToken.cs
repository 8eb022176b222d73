// Stand-in written from the program's callers: BRITEVEX.GameNRE.Model.DisposeToken is used here but not held by this program.

namespace BRITEVEX.GameNRE.Model
{
    public partial class DisposeToken
    {
        public static bool IsCancellationRequested { get; set; }
    }
}
