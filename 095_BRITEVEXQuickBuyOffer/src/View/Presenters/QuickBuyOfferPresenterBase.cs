/*
 * Holds the presenter logic shared by both quick-buy views. It fills the coin, price and discount
 * texts from an offer model, and it runs a countdown timer that rewrites the timer text on each
 * tick. It also re-raises view clicks and timer expiry as its own events. Init must be given the
 * offer end time once the view exists: it wires the view events first and then restarts the timer.
 * Both the view and timer handlers are removed before they are added, so repeated Init calls do
 * not stack them.
 */
using SF.Common.UI;
using SF.Common.Utils;
using BRITEVEX.Payments.API.Model;
using BRITEVEX.PersonalOffers.API.Model;
using BRITEVEX.Presenters.Presenter;
using BRITEVEX.QuickBuyOffer.Model;
using PaymentPageTemplate.API;
using PaymentPageTemplate.API.Model;
using PaymentPageTemplate.API.Model.Benefits;
using Monosyne.Ext;
using System;
using System.Globalization;

namespace BRITEVEX.QuickBuyOffer.View.Presenters
{
  public class QuickBuyOfferPresenterBase<TPresenterView> : PresenterBase<TPresenterView>, IDisposable
      where TPresenterView : class, IPresenterView, IQuickBuyOfferView
  {
    #region Changeable Fields

    public TPresenterView OfferView => View;

    #endregion

    #region Events

    /// <summary>
    /// Both events start with empty handlers, so they can be invoked without a null check.
    /// </summary>
    public event Action QuickBuyOfferTimeExpired = () => { };
    public event Action<TransactionSourceType> BuyButtonClicked = c => { };

    #endregion

    #region Readonly & Static Fields

    protected readonly ICountDownTimer _offerTimer;
    protected readonly ICurrencyFormatter _currencyFormatter;
    protected readonly FormatTimeParameters _timeFormat;

    #endregion

    #region Constructor

    public QuickBuyOfferPresenterBase(PresenterParameters parameters, ICountDownTimer offerTimer,
      ICurrencyFormatter currencyFormatter) : base(parameters)
    {
      _offerTimer = offerTimer;
      _currencyFormatter = currencyFormatter;
      // The backslash makes the colon a literal, as custom TimeSpan format strings require. With
      // this format, 125 remaining seconds would read 02:05.
      _timeFormat = new FormatTimeParameters.Builder().WithTimeFormat("mm\\:ss")
        .Build();
    }

    #endregion

    #region Public

    /// <summary>
    /// InitView runs first so the view's handlers are in place before the timer starts producing
    /// ticks that write to the view.
    /// </summary>
    public virtual void Init(DateTime endTime)
    {
      InitView();
      InitTimer(endTime);
    }

    public virtual void WithData(PersonalOfferViewModel data, PaymentPageTemplateOptionModel optionModel)
    {
      SetCoinsTxt(data.CoinsAmount);
      SetPrice(optionModel);
      SetPercentAndWasAmountTxt(data.CoinsBenefit);
    }

    /// <summary>
    /// Timer handlers are detached before the timer is disposed, so a late tick cannot reach a view
    /// that is being torn down. The view's handlers are removed only when a view exists.
    /// </summary>
    public virtual void Dispose()
    {
      _offerTimer.Expire -= OnExpired;
      _offerTimer.Tick -= OnTick;
      _offerTimer.Dispose();

      if (OfferView != null)
      {
        UnsubscribeFromEvents();
        OfferView.Dispose();
      }
    }

    #endregion

    #region Protected

    protected virtual void InitView()
    {
      // Removing the handlers first makes InitView safe to call more than once without
      // double-firing clicks.
      UnsubscribeFromEvents();

      OfferView.OnWidgetClicked += OnWidgetClicked;
      OfferView.OnBuyButtonClicked += OnBuyButtonClicked;
    }

    #endregion

    #region Private

    private void UnsubscribeFromEvents()
    {
      OfferView.OnWidgetClicked -= OnWidgetClicked;
      OfferView.OnBuyButtonClicked -= OnBuyButtonClicked;
    }

    private void InitTimer(DateTime endTime)
    {
      _offerTimer.Expire -= OnExpired;
      _offerTimer.Tick -= OnTick;
      _offerTimer.Expire += OnExpired;
      _offerTimer.Tick += OnTick;
      _offerTimer.ResetAndStart(endTime);
    }

    protected virtual void OnTick(TimeSpan tickTime)
    {
      var timeText = TimeFormatter.FormatTimeToEnd(tickTime.Ticks, _timeFormat);
      OfferView.SetTimerTxt(timeText);
    }

    private void OnExpired()
    {
      QuickBuyOfferTimeExpired();
    }

    private void SetPercentAndWasAmountTxt(PaymentPageTemplateBenefitDataCoinsModel coinsBenefit)
    {
      // An offer without a discount shows 0 percent, whatever DiscountPercentage holds.
      var percent = coinsBenefit.HasDiscount ? coinsBenefit.DiscountPercentage : 0d;
      // WasAmount is cast to double so the fractional comma-separated formatting extension can be
      // applied.
      var wasAmount = ((double) coinsBenefit.WasAmount).ToCommaSeparatedStringWithFractional();

      OfferView.SetPercent(percent);
      OfferView.SetWasAmount(wasAmount);

    }

    private void SetPrice(PaymentPageTemplateOptionModel optionModel)
    {
      var price = _currencyFormatter.FormatCostWithSign(optionModel);
      OfferView.SetPrice(price);
    }

    private void SetCoinsTxt(double coinsAmount)
    {
      var coinsAmountTxt = string.Format(CultureInfo.InvariantCulture, "{0}",
        coinsAmount.ToShorthandStringWithFractional(3, 1));
      OfferView.SetCoins(coinsAmountTxt);
    }

    private void OnBuyButtonClicked(TransactionSourceType sourceType)
    {
      BuyButtonClicked(sourceType);
    }

    /// <summary>
    /// By default a widget click counts as a purchase with the QuickBuyOffer source. The panel
    /// presenter overrides this to expand its popup instead when fast purchase is off.
    /// </summary>
    protected virtual void OnWidgetClicked()
    {
      BuyButtonClicked(TransactionSourceType.QuickBuyOffer);
    }

    #endregion
  }
}
