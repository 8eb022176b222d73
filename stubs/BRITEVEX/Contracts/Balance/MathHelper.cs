// Stand-in written from the program's callers: BRITEVEX.Contracts.Balance.MathHelper is used here but not held by this program.

namespace BRITEVEX.Contracts.Balance
{
    public partial class MathHelper
    {
        public static dynamic LinearInterpolation { get; set; }
    }
}
