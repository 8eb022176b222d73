/*
 * Sets popup allowance as a single boolean flag.
 */
namespace BRITEVEX.CasinoGuard.PopupAllowance.Service.Interface
{
    public interface ICasinoGuardPopupAllowanceSetter
    {
        void SetShowPopupAllowance(bool showPopupAllowance);
    }
}
