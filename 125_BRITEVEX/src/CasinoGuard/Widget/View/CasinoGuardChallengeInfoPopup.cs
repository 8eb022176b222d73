/*
 * Drives the challenge info popup and a bear animation helper. The node fields used by the
 * constructor body must already be set by InitializeComponents, which looks up each named node
 * under the widget arena. The constructor then sets up the plural resolver, hooks the three
 * buttons and saves the raid timer art text as a template. Presenters change the popup through
 * text setters and methods that post named events to node state machines, and they hear about
 * button clicks through InfoBtnClicked and BuyClicked. The bear wrapper makes a sitting bear rise
 * before it looks or punches.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Monosyne;
using Monosyne.Content;
using Monosyne.Ext;
using Monosyne.Ext.Utils;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using SF.Common.UI;
using SF.Common.Utils;
using BRITEVEX.CasinoGuard.Booster.Presenter.Interface;
using BRITEVEX.CasinoGuard.Timer.View.Interface;
using BRITEVEX.CasinoGuard.Utils;
using BRITEVEX.CasinoGuard.Widget.Presenter.Interface;
using BRITEVEX.Localization.API.PluralText;
using BRITEVEX.Presenters.Presenter;

namespace BRITEVEX.CasinoGuard.Widget.View
{
    /// <summary>
    /// Remembers whether the wrapped bear is in a sitting pose. Sleep, Yawn and Stress set that
    /// flag. Look and Punch first raise a sitting bear and then clear the flag.
    /// </summary>
    public class CasinoGuardBearWrapper
    {
        private readonly ControlNode _bear;

        /// <summary>
        /// Starts false, so a Look or Punch before any sitting pose posts its event at once, with
        /// no rising step.
        /// </summary>
        private bool _bearIsSitting;

        public CasinoGuardBearWrapper(ControlNode bear)
        {
            _bear = bear;
        }

        public void Sleep()
        {
            _bearIsSitting = true;
            _bear.PostStateMachineEvent("sleeping");
        }

        public void Yawn()
        {
            _bearIsSitting = true;
            _bear.PostStateMachineEvent("yawning");
        }

        public void Stress()
        {
            _bearIsSitting = true;
            _bear.PostStateMachineEvent("stressful");
        }

        /// <summary>
        /// If the token is already cancelled, returns without posting anything or changing the
        /// flag. Otherwise it waits for a sitting bear to rise, then posts "looking" and marks the
        /// bear as standing.
        /// </summary>
        public async Task Look(CancellationToken token)
        {
            if (token.IsCancellationRequested)
            {
                return;
            }

            await RaiseBear(token);

            _bearIsSitting = false;
            _bear.PostStateMachineEvent("looking");
        }

        /// <summary>
        /// Works like Look but ends with the "punching" event.
        /// </summary>
        public async Task Punch(CancellationToken token)
        {
            if (token.IsCancellationRequested)
            {
                return;
            }

            await RaiseBear(token);

            _bearIsSitting = false;
            _bear.PostStateMachineEvent("punching");
        }

        /// <summary>
        /// Does nothing for a standing bear or a cancelled token. Otherwise the "rising" event is
        /// handed to WaitForEvent as a callback, not posted here in advance, and the method resumes
        /// when "RisingFinished" arrives or the token is passed on.
        /// </summary>
        private async Task RaiseBear(CancellationToken token)
        {
            if (_bearIsSitting && !token.IsCancellationRequested)
            {
                await _bear.WaitForEvent("RisingFinished", token, () => _bear.PostStateMachineEvent("rising"));
            }
        }
    }
    /// <summary>
    /// Binds the popup to its widget arena scene, and the ids looked up in InitializeComponents are
    /// searched in that scene.
    /// </summary>
    [SceneResource("CasinoGuard/Popups/WidgetArena/sceneWidgetArena@.object", ScreenConstructor.Unsafe, ContentSystem.Scenes.SceneVersion.V0)]
    public class  CasinoGuardChallengeInfoPopup : PopupV3<Unit>, ICasinoGuardInfoPopup, IPresenterView, ICasinoGuardBuyBoosterView, ICasinoGuardRaidAlertTimerView
    {
        private readonly IPluralTextResolver _pluralTextResolver;
        /// <summary>
        /// Holds the raid timer text as the art first had it, so each SetAlertTimerText formats
        /// into that template rather than into the last shown time.
        /// </summary>
        private readonly string _raidTimerTextTemplate;
        /// <summary>
        /// The empty delegate lets Dispose raise the event without a null check, even when nobody
        /// has subscribed.
        /// </summary>
        public event System.Action Disposing = delegate {};
        /// <summary>
        /// The public node fields below are filled by InitializeComponents from the scene ids of
        /// the same name without the underscore.
        /// </summary>
        public ControlNode _widgetArena;
        public BitmapTextNode _txtLucyTitle;
        public BitmapTextNode _txtCurrentStash;
        public ContainerNode _texts;
        public BitmapTextNode _txtDoubleSpins;
        public BitmapTextNode _txtTimer;
        public ControlNode _raidTimer;
        public ControlNode _rewardType;
        public ControlNode _innerCircleBadge;
        public ButtonNode _btnClose;
        public ButtonNode _btnInfo;
        public ButtonNode _btnPowerUp;
        /// <summary>
        /// The plural variants of the double spins text sit under _texts, and their suffixes are
        /// what the "{0}" in the resolver pattern stands for.
        /// </summary>
        public BitmapTextNode _txtDoubleSpins_numSpins_other;
        public BitmapTextNode _txtDoubleSpins_numSpins_few;
        public BitmapTextNode _txtDoubleSpins_numSpins_many;
        public BitmapTextNode _txtDoubleSpins_numSpins_two;
        public BitmapTextNode _txtDoubleSpins_numSpins_one;
        public BitmapTextNode _txtDoubleSpins_numSpins_zero;
        public BitmapTextNode _txtMoleRaid;
        public BitmapTextNode _txtRaidTimer;
        public BitmapTextNode _txtCoinsPrize;
        public ContainerNode _skusPlace;
        public BitmapTextNode _txtPowerUp;
        public BitmapTextNode _txtFastHoney;
        /// <summary>
        /// Empty default delegates let the click handlers raise these events with no listeners
        /// attached.
        /// </summary>
        public event Action InfoBtnClicked = delegate { };
        public event Action BuyClicked = delegate { };
        
        public CasinoGuardChallengeInfoPopup (ContainerNode node, IHierarchicContentManager contentManager, IPluralTextResolver pluralTextResolver) : base (node, contentManager)
        {
            // The resolver is set up from the art under _texts, with "{0}" in the pattern standing
            // for each plural suffix. The field holds whatever InitFromArt returns.
            _pluralTextResolver = pluralTextResolver
                .InitFromArt(_texts, "txtDoubleSpins_numSpins_{0}");
            
            _btnClose.Clicked += ClosePopup;
            _btnInfo.Clicked += OnBtnInfoClicked;
            _btnPowerUp.Clicked += OnPowerUpClicked;
            // Read here, once the nodes exist and before any presenter call can overwrite the
            // text.
            _raidTimerTextTemplate = _txtRaidTimer.TextRenderer.Text;
        }

        #region ICasinoGuardInfoPopup specific

        public string GetTimerText()
        {
            return _txtTimer.TextRenderer.Text;
        }
        
        public void SetTimerText(string text)
        {
            _txtTimer.TextRenderer.Text = text;
        }

        public void SetCoinPrize(string text)
        {
            _txtCoinsPrize.TextRenderer.Text = text;
        }
        
        /// <summary>
        /// Unit.Nothing is the result because the popup returns no value.
        /// </summary>
        public void ClosePopup()
        {
            DoClose(Unit.Nothing);
        }

        public void ShowInnerCircle()
        {
            InnerCircleBadge_StaticBadge();
        }
        
        /// <summary>
        /// The icons are added first, and the icon count then picks the reward layout. For example,
        /// two icons give "coinsAndSKUs" and an empty list gives "coins", leaving only the coin
        /// prize shown.
        /// </summary>
        public void AddRewardIcons(List<AbstractNode> icons)
        {
            _skusPlace.AddSkuIconsToContainer(icons);

            if (icons.Count > 0)
            {
                RewardType_CoinsAndSKUs();
            }
            else
            {
                RewardType_Coins();
            }
        }

        #endregion
        
        /// <summary>
        /// Replaces the base back-button handling with an empty body, so a back press runs no code
        /// here, and closing goes through _btnClose or ClosePopup.
        /// </summary>
        protected override void OnBackButton ()
        {
        }
        
        /// <summary>
        /// Base disposal runs first, then Disposing tells listeners such as presenters, and only
        /// after that are the click handlers removed from the buttons.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
            Disposing();
            _btnClose.Clicked -= ClosePopup;
            _btnInfo.Clicked -= OnBtnInfoClicked;
            _btnPowerUp.Clicked -= OnPowerUpClicked;
        }

        private void OnBtnInfoClicked()
        {
            InfoBtnClicked();
        }

        private void OnPowerUpClicked()
        {
            BuyClicked();
        }

        #region ICasinoGuardBuyBoosterView
        
        /// <summary>
        /// The power-up button has three visual states set here: "empty" hides it, "active" shows a
        /// running booster and "up" offers it for purchase.
        /// </summary>
        public void HideBuyButton()
        {
            BtnPowerUp_Empty();
        }
   
        public void ShowBoosterActive()
        {
            BtnPowerUp_Active();
        }

        public void ShowBuyButton()
        {
            BtnPowerUp_Up();
        }
   
        /// <summary>
        /// double.ToString with no arguments uses the current culture, so 1.5 may show as "1.5" or
        /// "1,5".
        /// </summary>
        public void SetCost(double cost)
        {
            _txtPowerUp.TextRenderer.Text = cost.ToString();
        }
   
        /// <summary>
        /// The resolver returns the plural template for count, and string.Format puts count into
        /// its "{0}". For example, count 3 picks the template for the category of 3, and "{0}"
        /// becomes "3".
        /// </summary>
        public void SetSpinCount(int count)
        {
            _txtDoubleSpins.TextRenderer.Text = string.Format(_pluralTextResolver.Resolve(count), count);
        }

        #endregion
        
        #region ICasinoGuardRaidAlertTimerView
   
        public void ShowAlertTimer()
        {
            RaidTimer_StaticTimer();
        }
   
        public void HideAlertTimer()
        {
            RaidTimer_EmptyTimer();
        }
   
        /// <summary>
        /// The time left is rendered through the saved art template, not through the current node
        /// text.
        /// </summary>
        public void SetAlertTimerText(TimeSpan timeLeft)
        {
            _txtRaidTimer.TextRenderer.Text = timeLeft.GetTimerShortText(_raidTimerTextTemplate);
        }
        
        #endregion

        #region Animation

        /// <summary>
        /// Each method below posts one event name to a node's state machine. These names must match
        /// the events defined in the scene for the posts to have an effect.
        /// </summary>
        public void WidgetArena_Static() { _widgetArena.PostStateMachineEvent("static"); }

        public void WidgetArena_Hide() { _widgetArena.PostStateMachineEvent("hide"); }

        public void WidgetArena_Default() { _widgetArena.PostStateMachineEvent("default"); }

        public void RaidTimer_EmptyTimer() { _raidTimer.PostStateMachineEvent("emptyTimer"); }

        public void RaidTimer_StaticTimer() { _raidTimer.PostStateMachineEvent("staticTimer"); }

        public void RewardType_Coins() { _rewardType.PostStateMachineEvent("coins"); }

        public void RewardType_CoinsAndSKUs() { _rewardType.PostStateMachineEvent("coinsAndSKUs"); }

        public void InnerCircleBadge_EmptyBadge() { _innerCircleBadge.PostStateMachineEvent("emptyBadge"); }

        public void InnerCircleBadge_StaticBadge() { _innerCircleBadge.PostStateMachineEvent("staticBadge"); }

        public void BtnClose_NoSoundHover() { _btnClose.PostStateMachineEvent("noSoundHover"); }

        public void BtnClose_YesSoundHover() { _btnClose.PostStateMachineEvent("yesSoundHover"); }

        public void BtnClose_Up() { _btnClose.PostStateMachineEvent("up"); }

        public void BtnInfo_NoSoundHover() { _btnInfo.PostStateMachineEvent("noSoundHover"); }

        public void BtnInfo_YesSoundHover() { _btnInfo.PostStateMachineEvent("yesSoundHover"); }

        public void BtnInfo_Up() { _btnInfo.PostStateMachineEvent("up"); }

        public void BtnPowerUp_NoSoundHover() { _btnPowerUp.PostStateMachineEvent("noSoundHover"); }

        public void BtnPowerUp_YesSoundHover() { _btnPowerUp.PostStateMachineEvent("yesSoundHover"); }

        public void BtnPowerUp_Up() { _btnPowerUp.PostStateMachineEvent("up"); }

        public void BtnPowerUp_Active() { _btnPowerUp.PostStateMachineEvent("active"); }

        public void BtnPowerUp_Empty() { _btnPowerUp.PostStateMachineEvent("empty"); }

        #endregion
        /// <summary>
        /// Parent nodes are looked up before their children, because later lookups search inside
        /// _widgetArena, _texts, _raidTimer, _rewardType and _btnPowerUp. Reordering these lines
        /// would search in unset fields. The base call runs last, once every field is set.
        /// </summary>
        protected override void InitializeComponents()
        {
            _widgetArena = _sceneObject.FindById<ControlNode>("widgetArena");
            _txtLucyTitle = _widgetArena.FindById<BitmapTextNode>("txtLucyTitle");
            _txtCurrentStash = _widgetArena.FindById<BitmapTextNode>("txtCurrentStash");
            _texts = _widgetArena.FindById<ContainerNode>("texts");
            _txtDoubleSpins = _widgetArena.FindById<BitmapTextNode>("txtDoubleSpins");
            _txtTimer = _widgetArena.FindById<BitmapTextNode>("txtTimer");
            _raidTimer = _widgetArena.FindById<ControlNode>("raidTimer");
            _rewardType = _widgetArena.FindById<ControlNode>("rewardType");
            _innerCircleBadge = _widgetArena.FindById<ControlNode>("innerCircleBadge");
            _btnClose = _widgetArena.FindById<ButtonNode>("btnClose");
            _btnInfo = _widgetArena.FindById<ButtonNode>("btnInfo");
            _btnPowerUp = _widgetArena.FindById<ButtonNode>("btnPowerUp");
            _txtDoubleSpins_numSpins_other = _texts.FindById<BitmapTextNode>("txtDoubleSpins_numSpins_other");
            _txtDoubleSpins_numSpins_few = _texts.FindById<BitmapTextNode>("txtDoubleSpins_numSpins_few");
            _txtDoubleSpins_numSpins_many = _texts.FindById<BitmapTextNode>("txtDoubleSpins_numSpins_many");
            _txtDoubleSpins_numSpins_two = _texts.FindById<BitmapTextNode>("txtDoubleSpins_numSpins_two");
            _txtDoubleSpins_numSpins_one = _texts.FindById<BitmapTextNode>("txtDoubleSpins_numSpins_one");
            _txtDoubleSpins_numSpins_zero = _texts.FindById<BitmapTextNode>("txtDoubleSpins_numSpins_zero");
            _txtMoleRaid = _raidTimer.FindById<BitmapTextNode>("txtMoleRaid");
            _txtRaidTimer = _raidTimer.FindById<BitmapTextNode>("txtRaidTimer");
            _txtCoinsPrize = _rewardType.FindById<BitmapTextNode>("txtCoinsPrize");
            _skusPlace = _rewardType.FindById<ContainerNode>("skusPlace");
            _txtPowerUp = _btnPowerUp.FindById<BitmapTextNode>("txtPowerUp");
            _txtFastHoney = _btnPowerUp.FindById<BitmapTextNode>("txtFastHoney");
            base.InitializeComponents();
        }
        
        /// <summary>
        /// These properties return the visible text of each plural variant node, as the art shows
        /// it.
        /// </summary>
        public string TxtDoubleSpinsNumSpinsOtherText
        {
            get { return _txtDoubleSpins_numSpins_other.GetVisualText(); }
        }
        
        public string TxtDoubleSpinsNumSpinsFewText
        {
            get { return _txtDoubleSpins_numSpins_few.GetVisualText(); }
        }
        
        public string TxtDoubleSpinsNumSpinsManyText
        {
            get { return _txtDoubleSpins_numSpins_many.GetVisualText(); }
        }
        
        public string TxtDoubleSpinsNumSpinsTwoText
        {
            get { return _txtDoubleSpins_numSpins_two.GetVisualText(); }
        }
        
        public string TxtDoubleSpinsNumSpinsOneText
        {
            get { return _txtDoubleSpins_numSpins_one.GetVisualText(); }
        }
        
        public string TxtDoubleSpinsNumSpinsZeroText
        {
            get { return _txtDoubleSpins_numSpins_zero.GetVisualText(); }
        }
    }
}
