/*
 * Binds the shared quick-buy presenter logic to the compact widget view without changing it, so
 * widget clicks and buy taps both raise BuyButtonClicked with the QuickBuyOffer source.
 */
using SF.Common.Utils;
using BRITEVEX.Presenters.Presenter;
using PaymentPageTemplate.API;

namespace BRITEVEX.QuickBuyOffer.View.Presenters
{
  public class QuickBuyOfferWidgetPresenter : QuickBuyOfferPresenterBase<Widget.QuickBuyOfferWidgetView>
  {
    #region Consructor

    public QuickBuyOfferWidgetPresenter(PresenterParameters parameters, ICountDownTimer offerTimer, 
        ICurrencyFormatter currencyFormatter) : 
      base(parameters, offerTimer, currencyFormatter)
    {
      
    }

    #endregion
  }
}
