/*
 * Drives the full-panel version of the quick-buy offer on top of the shared presenter base. It
 * adds an optional intro mode, a close button, a custom background and an automatic expand near
 * the end of the countdown. In intro mode, an expiration monitor set CollapsePopupTime seconds
 * ahead collapses the popup, and closing early resets that monitor. Depending on
 * FastPurchaseEnabled, a widget click either raises a buy at once or only expands the popup.
 * Dispose unhooks the monitor and view events before the base releases the timer and the view.
 */
using SF.Common.Time;
using SF.Common.UI.Controls.V3;
using SF.Common.Utils;
using BRITEVEX.Presenters.Presenter;
using BRITEVEX.QuickBuyOffer.Model;
using BRITEVEX.QuickBuyOffer.Settings;
using BRITEVEX.QuickBuyOffer.View.Panel;
using System;
using System.IO;
using PaymentPageTemplate.API;

namespace BRITEVEX.QuickBuyOffer.View.Presenters
{
  public class QuickBuyOfferPanelPresenter : QuickBuyOfferPresenterBase<QuickBuyOfferPanel>
  {
    #region Readonly & Static Fields

    private readonly QuickBuyOfferPanelSettings _panelSettings;
    private readonly IExpirationMonitor _expirationMonitor;

    #endregion

    #region Fields

    /// <summary>
    /// Makes the end-of-countdown expand happen at most once per presenter, even though OnTick
    /// fires on every timer tick.
    /// </summary>
    private bool _lastSecondPopupWasShown;

    #endregion

    #region Constructor

    public QuickBuyOfferPanelPresenter(
      PresenterParameters parameters,
      ICountDownTimer offerTimer,
      ICurrencyFormatter currencyFormatter,
      IExpirationMonitor expirationMonitor,
      QuickBuyOfferPanelSettings panelSettings) : base(parameters, offerTimer, currencyFormatter)
    {
      _panelSettings = panelSettings;
      _expirationMonitor = expirationMonitor;
    }

    #endregion

    #region PresenterBase Implementation

    protected override void InitView()
    {
      OfferView.OnCloseButtonClicked += OnCloseButtonClicked;

      if (_panelSettings.InitScreenEnabled)
      {
        OfferView.ShowWidgetInIntroMode();

        _expirationMonitor.Expired += OnIntroModeExpired;
        // CollapsePopupTime is in seconds: a value of 5 sets the collapse for five seconds after
        // the view is set up.
        _expirationMonitor.SetTime(DateTime.UtcNow.AddSeconds(_panelSettings.CollapsePopupTime));
      }
      else
      {
        OfferView.ShowWidget();
      }
      base.InitView();
    }

    #endregion

    #region Public

    public void WithBackground(Stream backgroundStream)
    {
      SetBackground(backgroundStream);
    }

    public override void Dispose()
    {
      _expirationMonitor.Expired -= OnIntroModeExpired;
      _expirationMonitor.Reset();

      if (OfferView != null)
      {
        OfferView.OnCloseButtonClicked -= OnCloseButtonClicked;
      }
      base.Dispose();
    }

    #endregion

    #region Private

    private void SetBackground(Stream backgroundStream)
    {
      // A null stream leaves the view's existing background untouched.
      if (backgroundStream == null)
        return;

      var node = new ImageStreamNode(OfferView.Game);
      node.SetStream(backgroundStream);

      OfferView.AddCustomBackground(node);
    }

    protected override void OnWidgetClicked()
    {
      if (_panelSettings.FastPurchaseEnabled)
      {
        base.OnWidgetClicked();
      }
      else
      {
        OfferView.ExpandPopup();
      }
    }

    protected override void OnTick(TimeSpan tickTime)
    {
      base.OnTick(tickTime);

      // The first tick whose value is below ExpandPopupTime expands the popup, and the flag keeps
      // later ticks from doing it again. For example, with ExpandPopupTime at 10 seconds, a tick
      // of 9 seconds expands the popup, and ticks of 8, 7 and so on change nothing.
      if (tickTime < _panelSettings.ExpandPopupTime && !_lastSecondPopupWasShown)
      {
        _lastSecondPopupWasShown = true;
        OfferView.ExpandPopup();
      }

    }

    private void OnCloseButtonClicked()
    {
      if (_panelSettings.InitScreenEnabled)
      {
        _expirationMonitor.Reset();
      }
      OfferView.CollapsePopup();
    }

    private void OnIntroModeExpired()
    {
      OfferView.CollapsePopup();
    }

    #endregion
  }
}
