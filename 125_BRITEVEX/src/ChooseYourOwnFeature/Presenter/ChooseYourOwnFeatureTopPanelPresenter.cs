/*
 * Thin presenter for the top panel that passes an internal currency balance value straight to the
 * view's balance text setter and keeps no state of its own.
 */
using BRITEVEX.ChooseYourOwnFeature.View;
using BRITEVEX.Presenters.Presenter;

namespace BRITEVEX.ChooseYourOwnFeature.Presenter
{
    public class ChooseYourOwnFeatureTopPanelPresenter : PresenterBase<IChooseYourOwnFeatureTopPanelView>
    {
        public ChooseYourOwnFeatureTopPanelPresenter(PresenterParameters parameters) : base(parameters)
        {
        }
        
        public void UpdateInternalCurrencyBalance(double value)
        {
            View.SetInternalCurrencyBalanceText(value);
        }
    }
}
