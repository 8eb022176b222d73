// Stand-in written from the program's callers: BRITEVEX.Utils.Extensions.InitToBonusRecovery is used here but not held by this program.

namespace BRITEVEX.Utils.Extensions
{
    public partial class InitToBonusRecovery<T>
    {
    }
}
