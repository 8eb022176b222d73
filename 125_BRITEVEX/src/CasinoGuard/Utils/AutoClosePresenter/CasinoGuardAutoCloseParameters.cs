/*
 * Holds a popup's auto-close period in whole seconds and whether its countdown starts at
 * construction, which it does unless false is passed.
 */
namespace BRITEVEX.CasinoGuard.Utils.AutoClosePresenter
{
    public class CasinoGuardAutoCloseParameters
    {
        public readonly int AutoClosePeriodSec;
        public readonly bool IsAutoStarted;

        public CasinoGuardAutoCloseParameters(int autoClosePeriodSec, bool isAutoStarted = true)
        {
            AutoClosePeriodSec = autoClosePeriodSec;
            IsAutoStarted = isAutoStarted;
        }
    }
}
