/*
 * Drives the store bonus collect area of a scene: a normal collect button and a promotion button
 * with a multiplier, each with matching fade-out text. InitializeComponents finds the nodes by id.
 * ShowStoreBonus or ShowStoreBonusWithPromo then fills the texts and chooses which button and coin
 * icon are active. StartCollectStoreBonusAnimation plays the collect sequence on that choice, and
 * clicking either button raises the same CollectStoreBonusClicked event. The remaining methods
 * post single named state machine events to the scene nodes.
 */
using System;
using System.Threading.Tasks;
using Monosyne.Content;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using SF.Common.UI;
using BRITEVEX.PaymentPageFacelift.View.Base;
using ContentSystem.Scenes;

namespace BRITEVEX.PaymentPageFacelift.View.StoreBonus
{
  [SceneResource(
    "StoreBonus/sceneStoreBonusFacelift.object",
    ScreenConstructor.SceneObjectAndContentManager,
    SceneVersion.V3)]
  public class PaymentPageFaceliftStoreBonusButtonArea : UIControlV3, IPaymentPageStoreBonusArea
  {
    /// <summary>
    /// Null until one of the Show methods runs; the collect animation and the CollectButton and
    /// CoinIcon properties read these.
    /// </summary>
    private AbstractNode _collectButton;
    private ContainerNode _coinIcon;
    /// <summary>
    /// These public fields are filled by InitializeComponents.
    /// </summary>
    public Monosyne.Scene.V3.ControlNode _storeBonus;
    public ButtonNode _storeBtn;
    public ContainerNode _fadeOutTxt;
    public ButtonNode _storePromBtn;
    public ContainerNode _fadeOutTxtPromotion;
    public BitmapTextNode _storeBtnstoreBonusTxt;
    public BitmapTextNode _fadeOutTxtstoreBonusTxt;
    public BitmapTextNode _storePromBtnstoreBonusTxt;
    public BitmapTextNode _fadeOutTxtPromotionstoreBonusTxt;
    public ContainerNode _storeBtnCoinIcon;
    public ContainerNode _storePromBtnCoinIcon;
    public BitmapTextNode _storePromBtnmultiplierTxt;
    public BitmapTextNode _fadeOutTxtPromotionmultiplierTxt;

    public event Action CollectStoreBonusClicked = () => {};

    public PaymentPageFaceliftStoreBonusButtonArea(
      ContainerNode rootSceneObject,
      IHierarchicContentManager contentManager)
      : base(rootSceneObject, contentManager)
    {
      // The buttons must already be found when the base constructor returns, so
      // InitializeComponents has to have run by then.
      _storeBtn.Clicked += () => CollectStoreBonusClicked();
      _storePromBtn.Clicked += () => CollectStoreBonusClicked();
    }

    public void ShowStoreBonus(double amount)
    {
      _collectButton = _storeBtn;
      _coinIcon = _storeBtnCoinIcon;
      // The same formatted amount goes to the button label and to its fade-out text.
      _fadeOutTxtstoreBonusTxt.TextLineRenderer.Text = amount.ToShortenedString(4);
      _storeBtnstoreBonusTxt.TextLineRenderer.Text = amount.ToShortenedString(4);
    }

    public void ShowStoreBonusWithPromo(double amount, double multiplier)
    {
      // Only the promotion path posts a scene state event; ShowStoreBonus leaves the scene state
      // as it is.
      StoreBonus_ShowStoreBonusPromotion();

      _collectButton = _storePromBtn;
      _coinIcon = _storePromBtnCoinIcon;
      _fadeOutTxtPromotionstoreBonusTxt.TextLineRenderer.Text = amount.ToShortenedString(4);
      _fadeOutTxtPromotionmultiplierTxt.TextLineRenderer.Text = multiplier.ToShortenedString(4);
      _storePromBtnstoreBonusTxt.TextLineRenderer.Text = amount.ToShortenedString(4);
      _storePromBtnmultiplierTxt.TextLineRenderer.Text = multiplier.ToShortenedString(4);  
    }

    public void ShowCollectedState()
    {
      // Posts to the normal button even if the promotion button was shown.
      StoreBtn_BonusCollected();      
    }

    public async Task StartCollectStoreBonusAnimation(Action coinsAnimationAction)
    {
      // The order is Collect, then the callback, then the fade-out, then bonusCollected.
      // ConfigureAwait(true) resumes each step on the captured context, so the callback and later
      // node changes run there.
      await _collectButton.PostStateMachineEventAsync("Collect").ConfigureAwait(true);

      coinsAnimationAction();

      // The fade-out event matches the button chosen by the last Show call.
      if (ReferenceEquals(_collectButton, _storePromBtn))
      {
        await _storeBonus.PostStateMachineEventAsync("ShowStoreBonusPromotionFadeOut")
                         .ConfigureAwait(true);
      }
      else
      {
        await _storeBonus.PostStateMachineEventAsync("ShowStoreBonusFadeOut").ConfigureAwait(true);
      }

      StoreBtn_BonusCollected();
    }
    
    public AbstractNode CollectButton
    {
      get { return _collectButton; }
    }

    public ContainerNode CoinIcon
    {
      get { return _coinIcon; }
    }

    /// <summary>
    /// These wrappers post without waiting, unlike the awaited calls in the collect animation.
    /// </summary>
    public void StoreBonus_ShowStoreBonusNormal()
    {
      _storeBonus.PostStateMachineEvent("ShowStoreBonusNormal");
    }

    public void StoreBonus_ShowStoreBonusFadeOut()
    {
      _storeBonus.PostStateMachineEvent("ShowStoreBonusFadeOut");
    }

    public void StoreBonus_ShowStoreBonusPromotion()
    {
      _storeBonus.PostStateMachineEvent("ShowStoreBonusPromotion");
    }

    public void StoreBonus_ShowStoreBonusPromotionFadeOut()
    {
      _storeBonus.PostStateMachineEvent("ShowStoreBonusPromotionFadeOut");
    }

    public void StoreBtn_Up()
    {
      _storeBtn.PostStateMachineEvent("up");
    }

    public void StoreBtn_Collect()
    {
      _storeBtn.PostStateMachineEvent("Collect");
    }

    public void StoreBtn_BonusCollected()
    {
      _storeBtn.PostStateMachineEvent("bonusCollected");
    }

    public void StorePromBtn_Up()
    {
      _storePromBtn.PostStateMachineEvent("up");
    }

    public void StorePromBtn_Collect()
    {
      _storePromBtn.PostStateMachineEvent("Collect");
    }

    public void StorePromBtn_BonusCollected()
    {
      _storePromBtn.PostStateMachineEvent("bonusCollected");
    }

    protected override void InitializeComponents()
    {
      // Text nodes share the ids storeBonusTxt, CoinIcon and multiplierTxt, so each lookup is
      // scoped to its parent node to tell them apart.
      _storeBonus = _sceneObject.FindById<Monosyne.Scene.V3.ControlNode>("storeBonus");
      _storeBtn = _storeBonus.FindById<ButtonNode>("storeBtn");
      _fadeOutTxt = _storeBonus.FindById<ContainerNode>("fadeOutTxt");
      _storePromBtn = _storeBonus.FindById<ButtonNode>("storePromBtn");
      _fadeOutTxtPromotion = _storeBonus.FindById<ContainerNode>("fadeOutTxtPromotion");
      _storeBtnstoreBonusTxt = _storeBtn.FindById<BitmapTextNode>("storeBonusTxt");
      _fadeOutTxtstoreBonusTxt = _fadeOutTxt.FindById<BitmapTextNode>("storeBonusTxt");
      _storePromBtnstoreBonusTxt = _storePromBtn.FindById<BitmapTextNode>("storeBonusTxt");
      _fadeOutTxtPromotionstoreBonusTxt = _fadeOutTxtPromotion.FindById<BitmapTextNode>("storeBonusTxt");
      _storeBtnCoinIcon = _storeBtn.FindById<ContainerNode>("CoinIcon");
      _storePromBtnCoinIcon = _storePromBtn.FindById<ContainerNode>("CoinIcon");
      _storePromBtnmultiplierTxt = _storePromBtn.FindById<BitmapTextNode>("multiplierTxt");
      _fadeOutTxtPromotionmultiplierTxt = _fadeOutTxtPromotion.FindById<BitmapTextNode>("multiplierTxt");
      base.InitializeComponents();
    }
  }
}
