/*
 * View contract for the multiplier board, adding top and indexed small multiplier texts,
 * animations and an inner-circle state to the jackpot multiplier view.
 */
using System;
using BRITEVEX.DoubleMgap.Configs;
using BRITEVEX.Presenters.Presenter;

namespace BRITEVEX.DoubleMgap.View
{
    public interface IDoubleMiniGameAfterPurchaseMultipliersView :IPresenterView, IDisposable, IDoubleMiniGameAfterPurchaseJackpotMultiplierView
    {
        void SetTop1Multiplier(string value);
        void SetTop2Multiplier(string value);
        void AnimateBigMultiplier();
        void AnimateSmallMultiplier(int index,bool isInnerCircle);
        void ShowCoinAnim();
        void SetSmallMultiplierText(string text, int index);
        void SetInnerCircleMultipliersState();
    }
}
