/*
 * Creates presenters for the two quick-buy views through the presenter factory. The panel
 * presenter is built anew on every call, and the caller owns it and must dispose it. The widget
 * presenter is created once and returned on later calls until Dispose releases it.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using BRITEVEX.Presenters.Presenter;
using BRITEVEX.QuickBuyOffer.View.Widget;

namespace BRITEVEX.QuickBuyOffer.View.Presenters
{
  public class QuickBuyOfferPresenterProvider : IQuickBuyOfferPresenterProvider, IDisposable
  {
    #region Readonly & Static Fields

    private readonly IPresenterFactory _presenterFactory;

    #endregion

    #region Fields

    private QuickBuyOfferWidgetPresenter _widgetPresenter;

    #endregion

    #region Constructors

    public QuickBuyOfferPresenterProvider(IPresenterFactory presenterFactory)
    {
      _presenterFactory = presenterFactory;
    }

    #endregion

    #region Public

    public Task<QuickBuyOfferPanelPresenter> GetPanelPresenter(CancellationToken token)
    {
      return _presenterFactory.CreateWithViewAsync<QuickBuyOfferPanelPresenter,
        View.Panel.QuickBuyOfferPanel>(token, withCache: false);
    }

    public async Task<QuickBuyOfferWidgetPresenter> GetWidgetPresenter(CancellationToken token)
    {
      // The field is set only after the await succeeds, so a failed or cancelled creation leaves
      // it null and the next call tries again.
      if (_widgetPresenter == null)
      {
        _widgetPresenter = await _presenterFactory.CreateWithViewAsync<QuickBuyOfferWidgetPresenter,
          QuickBuyOfferWidgetView>(token, withCache: false);
      }

      return _widgetPresenter;
    }

    public void Dispose()
    {
      if (_widgetPresenter != null)
      {
        _widgetPresenter.Dispose();
        // Clearing the field lets a later GetWidgetPresenter call create a fresh widget presenter.
        _widgetPresenter = null;
      }
    }

    #endregion
  }
}
