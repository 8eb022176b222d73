/*
 * Fills the six small multiplier slots and the two top slots of the multipliers view, and plays
 * the win animation for a chosen multiplier. Each slot's place comes from the config's
 * MultipliersOrder, indexed by the multiplier's position in the array.
 */
using System;
using System.Linq;
using Monosyne.Ext;
using BRITEVEX.DoubleMgap.Configs;
using BRITEVEX.DoubleMgap.View;
using BRITEVEX.Presenters.Presenter;

namespace BRITEVEX.DoubleMgap.Presenters
{
    public class DoubleMiniGameAfterPurchaseMultipliersPresenter :
        PresenterBase<IDoubleMiniGameAfterPurchaseMultipliersView>, IDoubleMiniGameAfterPurchaseMultipliersPresenter
    {
        private const int MultipliersCount = 6;

        public DoubleMiniGameAfterPurchaseMultipliersPresenter(PresenterParameters presenterParameters) : base(
            presenterParameters)
        {
        }

        public void SetMultipliers(double[] multipliers, IDoubleMiniGameAfterPurchaseViewConfig config)
        {
            // Needs at least six multipliers and six MultipliersOrder entries; with fewer, this
            // throws IndexOutOfRangeException.
            for (var i = 0; i < MultipliersCount; i++)
            {
                View.SetSmallMultiplierText("x" + multipliers[i].ToCommaSeparatedStringWithFractional(),
                    config.MultipliersOrder[i]);
            }

            // Both top slots show the same largest value. For example, multipliers 1, 2, 3, 5, 10,
            // 20 put x20 in both.
            var max = multipliers.Max();

            View.SetTop1Multiplier("x" + max.ToCommaSeparatedStringWithFractional());
            View.SetTop2Multiplier("x" + max.ToCommaSeparatedStringWithFractional());
        }

        public void AnimateWinMultiplier(double winMultiplier, double[] multipliers,
            IDoubleMiniGameAfterPurchaseViewConfig config, bool isInnerCircle)
        {
            // Array.IndexOf returns the first match, or -1 when the value is absent.
            var index = Array.IndexOf(multipliers, winMultiplier);
            // The last position plays the big animation. With an empty array, an absent value (-1)
            // also lands here.
            if (index >= multipliers.Length - 1) // 3 jp
            {
                View.AnimateBigMultiplier();
                return;
            }

            if (index != -1)
            {
                // The order value is passed minus one here, while SetSmallMultiplierText receives
                // it unchanged.
                View.AnimateSmallMultiplier(config.MultipliersOrder[index] - 1, isInnerCircle);
            }
        }

        public void SetInnerCircleMultipliersState()
        {
            View.SetInnerCircleMultipliersState();
        }
    }
}
