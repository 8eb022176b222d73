/*
 * Fills and animates the multiplier display on a view that must also implement the jackpot
 * multiplier view interface, because JackpotView casts View to it. SetMultipliers writes six small
 * labels and three jackpot labels. AnimateWinMultiplier chooses an animation from where the
 * winning value sits in the array.
 */
using System;
using Monosyne.Ext;
using BRITEVEX.Presenters.Presenter;
using BRITEVEX.DoubleMgap.Configs;
using System.Linq;
using BRITEVEX.DoubleMgap.Controller;
using BRITEVEX.DoubleMgap.View;
using SM.Scaling;

namespace BRITEVEX.DoubleMgap.Presenters
{
    public class DoubleMiniGameAfterPurchaseJackpotMultipliersPresenter
        : PresenterBase<IDoubleMiniGameAfterPurchaseMultipliersView>
            , IDoubleMiniGameAfterPurchaseMultipliersPresenter
    {
        private const int MultipliersCount = 6;

        public DoubleMiniGameAfterPurchaseJackpotMultipliersPresenter(PresenterParameters parameters)
            : base(parameters)
        {
        }

        private IDoubleMiniGameAfterPurchaseJackpotMultiplierView JackpotView => (IDoubleMiniGameAfterPurchaseJackpotMultiplierView)View;

        public void SetMultipliers(double[] multipliers, IDoubleMiniGameAfterPurchaseViewConfig config)
        {
            // Reads exactly six entries from both multipliers and config.MultipliersOrder, so
            // shorter arrays throw IndexOutOfRangeException.
            for (int i = 0; i < MultipliersCount; i++)
            {
                View.SetSmallMultiplierText("x" + multipliers[i].ToCommaSeparatedStringWithFractional(), config.MultipliersOrder[i]);
            }
            // The three highest values in descending order. For example, {1,2,3,5,10,20} gives
            // [20,10,5]: 20 goes to the x3 label, 10 to the top-1 label and 5 to the x2 label.
            var jackpotMultipliers = multipliers.OrderByDescending(p => p).Take(3).ToList();
            JackpotView.SetJpX2Multiplier("x" + jackpotMultipliers[2].ToCommaSeparatedStringWithFractional());
            View.SetTop1Multiplier("x" + jackpotMultipliers[1].ToCommaSeparatedStringWithFractional());
            JackpotView.SetJpX3Multiplier("x" + jackpotMultipliers[0].ToCommaSeparatedStringWithFractional());
        }

        public void AnimateWinMultiplier(double winMultiplier, double[] multipliers, IDoubleMiniGameAfterPurchaseViewConfig config, bool isInnerCircle)
        {
            View.ShowCoinAnim();
            // IndexOf returns the first match, so a repeated value maps to its earliest position.
            // The last three positions choose the jackpot animations, and a value that is absent
            // (-1) plays only the coin animation.
            int index = Array.IndexOf(multipliers, winMultiplier);
            if (index == multipliers.Length - 1)
            {
                JackpotView.Animate3Jackpots(isInnerCircle);
            }

            else if (index == multipliers.Length - 2)
            {
                JackpotView.AnimateAny3(isInnerCircle);
            }

            else if (index == multipliers.Length - 3)
            {
                JackpotView.Animate2Jackpots(isInnerCircle);
            }
            else if (index != -1)
            {
                // MultipliersOrder values are used as one-based here, hence the minus one.
                View.AnimateSmallMultiplier(config.MultipliersOrder[index] - 1, isInnerCircle);
            }
        }

        public void SetInnerCircleMultipliersState()
        {
            View.SetInnerCircleMultipliersState();
        }
    }
}
