/*
 * Presenter contract that fills, animates and switches the multiplier display, taking multipliers
 * together with the view layout config.
 */
using BRITEVEX.DoubleMgap.Configs;

namespace BRITEVEX.DoubleMgap.Presenters
{
    public interface IDoubleMiniGameAfterPurchaseMultipliersPresenter
    {
        void SetMultipliers(double[] multipliers, IDoubleMiniGameAfterPurchaseViewConfig config);
        void AnimateWinMultiplier(double winMultiplier, double[] multipliers, IDoubleMiniGameAfterPurchaseViewConfig config, bool isInnerCircle);
        void SetInnerCircleMultipliersState();
    }
}
