/*
 * Drives the inbox send tab. OnInitialize hooks the three send buttons and builds a presenter each
 * for coins, cards and mystery boxes over the shared page view. ShowSendPage shows the tab,
 * disables the three buttons and asks the gift coupons service for sending availability one type
 * at a time. Only after all three answers arrive does it update the presenters. A send click opens
 * the gift popup through the same service and refreshes the tab afterward. The coins presenter's
 * friends-cooldown event also triggers a refresh while the controller is started.
 */
using System.Threading.Tasks;
using SF.Common.Controllers.Infra;
using SF.Common.View;
using BRITEVEX.EventBusExtensions.Commands;
using BRITEVEX.GiftCoupons.API.Command;
using BRITEVEX.GiftCoupons.API.Model;
using BRITEVEX.Presenters.Presenter;
using BRITEVEX.PlayerProfile.Inbox.Presenter;
using BRITEVEX.PlayerProfile.Inbox.View.Page;
using BRITEVEX.PlayerProfile.Inbox.View.Page.Interface;

namespace BRITEVEX.PlayerProfile.Inbox.Controller
{
  public class InboxSendController : UIControllerBase
  {
    private readonly GenericCommandProxy _genericCommandProxy;
    private readonly IPresenterFactory _presenterFactory;
    private readonly InboxPageView _pageView;

    private SendButtonPresenter _sendCoinsPresenter;
    private SendButtonPresenter _sendCardsPresenter;
    private SendButtonPresenter _sendMysteryPresenter;

    /// <summary>
    /// Passed in by the page controller so this controller drives the already created page view.
    /// </summary>
    public class Parameters
    {
      public InboxPageView View;
    }

    public InboxSendController(Parameters parameters,
                               IUIFactory uiFactory,
                               IOverlayFactory overlayFactory,
                               GenericCommandProxy genericCommandProxy,
                               IPresenterFactory presenterFactory) : base(uiFactory, overlayFactory)
    {
      _genericCommandProxy = genericCommandProxy;
      _presenterFactory = presenterFactory;
      _pageView = parameters.View;
    }

    /// <summary>
    /// The view click events are unhooked in OnDispose, so they stay connected across stop and
    /// start.
    /// </summary>
    protected override void OnInitialize()
    {
      _pageView.SendCoinsClicked += OnSendCoinsClicked;
      _pageView.SendSlotoCardsClicked += OnSendSlotoCardsClicked;
      _pageView.SendMysteryClicked += OnSendMysteryClicked;
      
      // All three presenters share _pageView as their button view, and ButtonType picks which
      // button each one controls. Coins hides the sent count and limit, while cards and mystery
      // boxes show both.
      _sendCoinsPresenter =
        _presenterFactory.CreateWithParam<SendButtonPresenter, ISendGiftsButtonView, SendButtonPresenter.Params>(
          _pageView, new SendButtonPresenter.Params()
                     {
                       ButtonType = InboxSendButtonType.Coins,
                       ShowSentCount = false,
                       ShowSentLimit = false
                     });
      
      _sendCardsPresenter =
        _presenterFactory.CreateWithParam<SendButtonPresenter, ISendGiftsButtonView, SendButtonPresenter.Params>(
          _pageView, new SendButtonPresenter.Params()
                     {
                       ButtonType = InboxSendButtonType.SlotoCards,
                       ShowSentCount = true,
                       ShowSentLimit = true
                     });
     
      _sendMysteryPresenter =
        _presenterFactory.CreateWithParam<SendButtonPresenter, ISendGiftsButtonView, SendButtonPresenter.Params>(
          _pageView, new SendButtonPresenter.Params()
                     {
                       ButtonType = InboxSendButtonType.MysteryBox,
                       ShowSentCount = true,
                       ShowSentLimit = true
                     });
    }

    /// <summary>
    /// Only the coins presenter's cooldown is watched, and only between start and stop.
    /// </summary>
    protected override void OnStart()
    {
      _sendCoinsPresenter.FriendsCooldownTsReached += OnFriendsCooldownTsReached;
    }

    protected override void OnStop()
    {
      _sendCoinsPresenter.FriendsCooldownTsReached -= OnFriendsCooldownTsReached;
    }

    protected override void OnDispose()
    {
      _pageView.SendCoinsClicked -= OnSendCoinsClicked;
      _pageView.SendSlotoCardsClicked -= OnSendSlotoCardsClicked;
      _pageView.SendMysteryClicked -= OnSendMysteryClicked;
    }

    /// <summary>
    /// The buttons are disabled before the three awaited queries so they can't be pressed while
    /// availability loads. If the controller dies midway, the method returns and the buttons stay
    /// disabled.
    /// </summary>
    public async Task ShowSendPage()
    {
      _pageView.ShowSendPage();
      _sendCoinsPresenter.DisableButton();
      _sendMysteryPresenter.DisableButton();
      _sendCardsPresenter.DisableButton();
      
      var coins = await _genericCommandProxy.Execute("BRITEVEX.GiftCoupons", "GetSendingAvailability", 
                      new GetSendingAvailabilityParams(CouponType.Coins));
      if (!IsControllerAlive)
      {
        return;
      }
      
      var mystery = await _genericCommandProxy.Execute(
                      "BRITEVEX.GiftCoupons", 
                      "GetSendingAvailability", 
                      new GetSendingAvailabilityParams(CouponType.Mystery));
      if (!IsControllerAlive)
      {
        return;
      }
      
      var cards = await _genericCommandProxy.Execute(
                      "BRITEVEX.GiftCoupons", 
                      "GetSendingAvailability", 
                      new GetSendingAvailabilityParams(CouponType.SlotoCard));
      if (!IsControllerAlive)
      {
        return;
      }
      
      // The as cast yields null when a result is of another type, and that null is what
      // UpdateState receives.
      _sendCoinsPresenter.UpdateState(coins as GetSendingAvailabilityResult);
      _sendCardsPresenter.UpdateState(cards as GetSendingAvailabilityResult);
      _sendMysteryPresenter.UpdateState(mystery as GetSendingAvailabilityResult);
    }

    private async void OnSendCoinsClicked()
    {
      // Coins uses the constructor without a coupon type, while the other two buttons pass theirs
      // explicitly.
      await RequestSendGiftPopup(new SendGiftsCommandParams(this));
    }

    private async void OnSendMysteryClicked()
    {
      await RequestSendGiftPopup(new SendGiftsCommandParams(this, CouponType.Mystery));
    }

    private async void OnSendSlotoCardsClicked()
    {
      await RequestSendGiftPopup(new SendGiftsCommandParams(this, CouponType.SlotoCard));
    }

    /// <summary>
    /// Once the popup command finishes, the send page is reloaded so availability reflects any
    /// gifts just sent; this is skipped if the controller has died.
    /// </summary>
    private async Task RequestSendGiftPopup(SendGiftsCommandParams commandParams)
    {
      await _genericCommandProxy.Execute("BRITEVEX.GiftCoupons", "ShowSendGiftsPopup", commandParams);
      if (IsControllerAlive)
      {
        await ShowSendPage();
      }
    }

    /// <summary>
    /// Reloads the send page when the coins presenter reports that the friends cooldown timestamp
    /// has been reached.
    /// </summary>
    private async void OnFriendsCooldownTsReached()
    {
      await ShowSendPage();
    }
  }
}
