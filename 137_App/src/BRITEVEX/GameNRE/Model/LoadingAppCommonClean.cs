// Stand-in written from the program's callers: BRITEVEX.GameNRE.Model.LoadingAppCommonClean is used here but not held by this program.

namespace BRITEVEX.GameNRE.Model
{
    public partial class LoadingAppCommonClean
    {
        public static dynamic WaitRecoveryPopup() => default;
    }
}
