/*
 * Declares the bank info popup: coin cap and coins-per-point text setters, its node, closing, and
 * four coins-per-point strings in many, few, plural and singular forms.
 */
using BRITEVEX.Presenters.Presenter;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;

namespace BRITEVEX.Dashes.Bank.View.InfoPopup
{
    public interface IDashesBankInfoPopup: IPresenterView
    {
        void SetCoinsCap(string coinsCap);
        void SetCoinsPerPoint(string coinsPerPoint);
        AbstractNode Node { get; }
        void ClosePopup();
        string CoinsPerPointTxtCoinsManyText { get; }
        string CoinsPerPointTxtCoinsFewText { get; }
        string CoinsPerPointTxtCoinsText { get; }
        string CoinsPerPointTxtCoinText { get; }
    }
}
