/*
 * Scene-backed view for the compact quick-buy widget. It looks up its container and text nodes by
 * id in the loaded scene object, and it gives the presenter setters for the timer, coin, price and
 * percent texts. A touch release on its background is turned into a buy request. The constructor
 * body subscribes to _bg, so InitializeComponents must already have filled the node fields during
 * base construction.
 */
using Monosyne.Content;
using Monosyne.Events;
using Monosyne.Ext.Utils;
using Monosyne.Renderers;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using SF.Common.UI;
using SF.Common.UI.Notification.NotificationBanner.Animation;
using SF.Particles;
using SF.Particles.Factories;
using BRITEVEX.Payments.API.Model;
using BRITEVEX.Presenters.Presenter;
using BRITEVEX.QuickBuyOffer.Model;
using BRITEVEX.QuickBuyOffer.Settings;
using BRITEVEX.Widgets.API;
using System;
using ISceneObjectClass = SF.Common.UI.ISceneObjectClass;

namespace BRITEVEX.QuickBuyOffer.View.Widget
{
  [SceneResource("PersonalOffer/QuickBuy/widget/widgetForMachines@.object", ScreenConstructor.DefaultScene, ContentSystem.Scenes.SceneVersion.V3)]
  public class QuickBuyOfferWidgetView : WidgetViewBase<QuickBuyOfferWidgetModel>, IPresenterView, IQuickBuyOfferView, IDisposable
  {
    #region Events

    public event Action OnWidgetClicked = () => { };
    public event Action<TransactionSourceType> OnBuyButtonClicked = c => { };
    public event Action OnCloseButtonClicked = () => { };
    /// <summary>
    /// Disposing is raised after base disposal, so listeners are notified once the view's own
    /// teardown has finished.
    /// </summary>
    public event Action Disposing = () => { };
    #endregion

    #region V3 Nodes

    public ControlNode _widget;
    public WidgetNode _bg;
    public ContainerNode _btn_pay;
    public BitmapTextNode _txt_coins;
    public BitmapTextNode _txt_numberOfCoins;
    public BitmapTextNode _txt_time;
    public BitmapTextNode _txt_sale;
    public BitmapTextNode _txt_percentOfSale;
    public BitmapTextNode _txt_pay;

    #endregion

    #region Constructors

    public QuickBuyOfferWidgetView(ContainerNode node, IHierarchicContentManager contentManager) : 
      base(node, contentManager)
    {
      _bg.TouchEvent += (w, e) =>
      {
        // Only the release phase of a touch on the background raises the buy request, so a press
        // alone does nothing.
        e.FilterEvent<UpEvent>(() => OnBuyButtonClicked(TransactionSourceType.QuickBuyOffer));
      };
    }

    #endregion

    #region IQuickBuyOfferView Implementation

    public void SetTimerTxt(string time)
    {
      _txt_time.TextLineRenderer.Text = time;
    }

    public void SetCoins(string coinsAmountTxt)
    {
      _txt_numberOfCoins.TextLineRenderer.Text = coinsAmountTxt;
    }

    public void SetPrice(string costTxt)
    {
      _txt_pay.TextRenderer.Text = costTxt;
    }

    public void SetPercent(double percentValue)
    {
      // The default ToString uses the current culture and adds no percent sign: 25.5 becomes
      // "25.5" or "25,5", depending on the culture.
      _txt_percentOfSale.TextRenderer.Text = percentValue.ToString();
    }

    public void SetWasAmount(string wasAmountTxt)
    {
    }

    #endregion

    #region Public

    public override void Dispose()
    {
      base.Dispose();
      Disposing.Invoke();
    }

    protected override void InitializeComponents()
    {
      // The order matters: _widget must be found first because most nodes are searched inside it,
      // and _btn_pay must come before _txt_pay, which is searched inside the button.
      _widget = _sceneObject.FindById<ControlNode>("widget");
      _bg = _widget.FindById<WidgetNode>("bg");
      _btn_pay = _widget.FindById<ContainerNode>("btn_pay");
      _txt_coins = _widget.FindById<BitmapTextNode>("txt_coins");
      _txt_numberOfCoins = _widget.FindById<BitmapTextNode>("txt_numberOfCoins");
      _txt_time = _widget.FindById<BitmapTextNode>("txt_time");
      _txt_sale = _widget.FindById<BitmapTextNode>("txt_sale");
      _txt_percentOfSale = _widget.FindById<BitmapTextNode>("txt_percentOfSale");
      _txt_pay = _btn_pay.FindById<BitmapTextNode>("txt_pay");
      base.InitializeComponents();
    }

    #endregion
  }
}
