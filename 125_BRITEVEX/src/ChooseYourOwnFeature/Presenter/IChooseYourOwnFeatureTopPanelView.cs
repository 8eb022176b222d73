/*
 * Declares a top panel that displays the internal currency balance.
 */
using SF.Common.UI;
using BRITEVEX.Presenters.Presenter;

namespace BRITEVEX.ChooseYourOwnFeature.Presenter
{
    public interface IChooseYourOwnFeatureTopPanelView : IPresenterView
    {
        void SetInternalCurrencyBalanceText(double value);
    }
}
