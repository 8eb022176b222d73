/*
 * Balance restore success popup. It shows the restored balance, puts the OK text on the button
 * and, when either button is clicked, starts the balance indication animation instead of closing
 * directly. SetBalance sets the real balance and hooks the delta update onto the animator, so it
 * must run before the animation for the counter to move. Public hooks cover fading out, coins,
 * sound, disabling the buttons, closing with a result and the animation timing. Hidden text nodes
 * in the scene hold localized strings, read through the generated properties.
 */
using System;
using ContentSystem.Scenes;
using Monosyne;
using Monosyne.Content;
using Monosyne.Ext;
using Monosyne.Ext.Utils;
using BRITEVEX.CommonViews.BalanceAnimation;
using BRITEVEX.CommonViews.CoinsAnimation;
using BRITEVEX.Contracts.Balance;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using SF.Common.UI;
using SF.Common.View;
using BRITEVEX.RemoteResourcesExtensions.Assets;

namespace BRITEVEX.RestoreYourBalance.View
{
    /// <summary>
    /// The scene is loaded from this object path for the tablet constructor in scene version 3.
    /// </summary>
    [SceneResource("Popups/RestoreYourBalance/scenePurchase@.object", ScreenConstructor.Tablet, SceneVersion.V3)]
    public class RestoreYourBalanceSuccessPopup : PopupV3<Unit>, IBalanceIndication
    {
        private readonly IBalanceUpdater _balance;
        private readonly IBalanceProvider _balanceProvider;
        private readonly BalanceIndicationAnimator _balanceIndicationAnimator;
        private readonly CoinsCollectAnimation _coinsAnimation;
        /// <summary>
        /// InitializeComponents fills these public node fields from the scene by id, and the field
        /// names mirror those ids.
        /// </summary>
        public ControlNode _purchasePopup;
        public ContainerNode _texts;
        public ButtonNode _okBtn;
        public BitmapTextNode _txtOldBalance;
        public BitmapTextNode _awesomeTxtTitle2MC;
        public ButtonNode _closeBtn;
        /// <summary>
        /// The plural variants are named after the zero, one, two, few, many and other plural
        /// categories. Their ids match the "daysAgo_{0}", "hoursAgo_{0}" and "minutesAgo_{0}"
        /// patterns the time formatter resolves.
        /// </summary>
        public BitmapTextNode _daysAgo_one;
        public BitmapTextNode _daysAgo_other;
        public BitmapTextNode _daysAgo_many;
        public BitmapTextNode _daysAgo_few;
        public BitmapTextNode _daysAgo_two;
        public BitmapTextNode _daysAgo_zero;
        public BitmapTextNode _hoursAgo_one;
        public BitmapTextNode _hoursAgo_other;
        public BitmapTextNode _hoursAgo_many;
        public BitmapTextNode _hoursAgo_few;
        public BitmapTextNode _hoursAgo_two;
        public BitmapTextNode _hoursAgo_zero;
        public BitmapTextNode _hoursMinutesAgoTxt;
        public BitmapTextNode _minutesAgo_one;
        public BitmapTextNode _minutesAgo_other;
        public BitmapTextNode _minutesAgo_many;
        public BitmapTextNode _minutesAgo_few;
        public BitmapTextNode _minutesAgo_two;
        public BitmapTextNode _minutesAgo_zero;
        public BitmapTextNode _txtRestoreBtn;
        public BitmapTextNode _okTxtRestoreBtn;
        /// <summary>
        /// This has the same scene id as _awesomeTxtTitle2MC but is found under the texts container
        /// rather than the popup root, so it is a different node.
        /// </summary>
        public BitmapTextNode _textsawesomeTxtTitle2MC;
        public BitmapTextNode _restoreBtnTxt;

        /// <summary>
        /// _closeBtn and _okBtn are used right after the base constructor, so both must already be
        /// looked up when this body runs; InitializeComponents is where that happens.
        /// </summary>
        public RestoreYourBalanceSuccessPopup(ContainerNode node, IHierarchicContentManager contentManager,
            IBalanceUpdater balance, BalanceIndicationSettings balanceIndicationSettings,
            IBalanceProvider balanceProvider, UIFactory uiFactory, IRemoteAssetsHandler removeAssetsHandler)
            : base(node, contentManager)
        {
            _balance = balance;
            _balanceProvider = balanceProvider;

            _closeBtn.Clicked += ClosePopup;
            _okBtn.Clicked += ClosePopup;

            _balanceIndicationAnimator = new BalanceIndicationAnimator(balanceIndicationSettings,
                BalanceIndicationScreen.WebFatPopUp, this, this, true, 0.9f);

            // The coins animation is created only when the "coins_reward" remote assets are
            // available. Otherwise _coinsAnimation stays null and the animator's animation flag is
            // off, which is why the coins members below check for null.
            bool isAnimationEnabled = removeAssetsHandler.IsAssetsAvailable("coins_reward");
            if (isAnimationEnabled)
            {
                _coinsAnimation = uiFactory.CreateAndInitialize<CoinsCollectAnimation>();
                node.AddChild(_coinsAnimation);
            }

            _balanceIndicationAnimator.Configuration.IsAnimEnabled = isAnimationEnabled;
        }

        /// <summary>
        /// Both buttons share this handler. A click does not call DoClose here; it only awaits
        /// ShowAnim.
        /// </summary>
        private async void ClosePopup()
        {
            await _balanceIndicationAnimator.ShowAnim();
        }

        public void SetBalance(double modelMaxBalance)
        {
            // The delta is the restored amount: restoring to 1,000,000 from a real balance of
            // 250,000 gives 750,000.
            double delta = modelMaxBalance - _balanceProvider.Balance.RealBalance;

            // sets visual RB
            _balanceProvider.Balance.SetRealBalanceSilent(modelMaxBalance, delta);

            // updates visual RB and shows coin animation
            _balanceIndicationAnimator.RunUpdateBalance += d => _balance.DecreaseDelta(delta, d);

            // Shows the target balance with comma separators.
            _txtOldBalance.TextLineRenderer.Text = modelMaxBalance.ToCommaSeparatedString();

            // The button label is replaced by the text held in the hidden okTxtRestoreBtn node.
            _restoreBtnTxt.TextLineRenderer.Text = OkTxtRestoreBtnText;
        }

        public void FadeOutAction()
        {
            // Posts the FadeOutPopup event to the popup root's state machine.
            PurchasePopup_FadeOutPopup();
        }

        public void MoneyAnim()
        {
            // Does nothing when the coins assets were not available.
            if (_coinsAnimation != null) _coinsAnimation.Money_On();
        }

        public void PlayCoinsSound()
        {
            if (_coinsAnimation != null) _coinsAnimation.Sound_money_Play();
        }

        public void DisableButtons()
        {
            // Disables both buttons so further clicks cannot start the animation again.
            _closeBtn.Disabled = true;
            _okBtn.Disabled = true;
        }

        public void CloseWithResult()
        {
            // Closes the popup with the Unit result.
            DoClose(Unit.Nothing);
        }

        public BalanceIndicationConfiguration GetBalanceIndicationConfiguration() 
        {
            // Builds a fresh default configuration on each call and shortens the balance animation
            // so it ends with the common animation. For example, a common duration of 3 and a
            // start time of 1 leave 2 for the balance.
            var config = new BalanceIndicationConfiguration();

            config.BalanceAnimDuration = config.AnimCommonDuration - config.StartBalanceUpdateTime;

            return config;
        }

        protected override void Dispose(bool disposing)
        {
            // Managed cleanup runs only when disposing. It removes the click handlers, turns off
            // the coins sound when coins exist and disposes the animator before the base popup.
            if (disposing)
            {
                _closeBtn.Clicked -= ClosePopup;
                _okBtn.Clicked -= ClosePopup;

                if (_coinsAnimation != null) _coinsAnimation.Sound_money_Off();
                _balanceIndicationAnimator.Dispose();
            }

            base.Dispose(disposing);
        }

        #region AUTOGENERATED

        /// <summary>
        /// Each generated method posts one named event to a node's scene state machine, and the
        /// strings must match the event names in the scene.
        /// </summary>
        public void PurchasePopup_ShowPopup()
        {
            _purchasePopup.PostStateMachineEvent("ShowPopup");
        }
        public void PurchasePopup_FadeOutPopup()
        {
            _purchasePopup.PostStateMachineEvent("FadeOutPopup");
        }
        public void OkBtn_NoSoundHover()
        {
            _okBtn.PostStateMachineEvent("noSoundHover");
        }
        public void OkBtn_YesSoundHover()
        {
            _okBtn.PostStateMachineEvent("yesSoundHover");
        }
        public void OkBtn_Up()
        {
            _okBtn.PostStateMachineEvent("up");
        }
        public void CloseBtn_NoSoundHover()
        {
            _closeBtn.PostStateMachineEvent("noSoundHover");
        }
        public void CloseBtn_YesSoundHover()
        {
            _closeBtn.PostStateMachineEvent("yesSoundHover");
        }
        public void CloseBtn_Up()
        {
            _closeBtn.PostStateMachineEvent("up");
        }

        protected override void InitializeComponents()
        {
            // Lookups go through the popup root, then the texts container and the OK button, so
            // each parent field is assigned before the lookups that search under it.
            _purchasePopup = _sceneObject.FindById<ControlNode>("PurchasePopup");
            _texts = _purchasePopup.FindById<ContainerNode>("texts");
            _okBtn = _purchasePopup.FindById<ButtonNode>("OkBtn");
            _txtOldBalance = _purchasePopup.FindById<BitmapTextNode>("TxtOldBalance");
            _awesomeTxtTitle2MC = _purchasePopup.FindById<BitmapTextNode>("awesomeTxtTitle2MC");
            _closeBtn = _purchasePopup.FindById<ButtonNode>("CloseBtn");
            _daysAgo_one = _texts.FindById<BitmapTextNode>("daysAgo_one");
            _daysAgo_other = _texts.FindById<BitmapTextNode>("daysAgo_other");
            _daysAgo_many = _texts.FindById<BitmapTextNode>("daysAgo_many");
            _daysAgo_few = _texts.FindById<BitmapTextNode>("daysAgo_few");
            _daysAgo_two = _texts.FindById<BitmapTextNode>("daysAgo_two");
            _daysAgo_zero = _texts.FindById<BitmapTextNode>("daysAgo_zero");
            _hoursAgo_one = _texts.FindById<BitmapTextNode>("hoursAgo_one");
            _hoursAgo_other = _texts.FindById<BitmapTextNode>("hoursAgo_other");
            _hoursAgo_many = _texts.FindById<BitmapTextNode>("hoursAgo_many");
            _hoursAgo_few = _texts.FindById<BitmapTextNode>("hoursAgo_few");
            _hoursAgo_two = _texts.FindById<BitmapTextNode>("hoursAgo_two");
            _hoursAgo_zero = _texts.FindById<BitmapTextNode>("hoursAgo_zero");
            _hoursMinutesAgoTxt = _texts.FindById<BitmapTextNode>("hoursMinutesAgoTxt");
            _minutesAgo_one = _texts.FindById<BitmapTextNode>("minutesAgo_one");
            _minutesAgo_other = _texts.FindById<BitmapTextNode>("minutesAgo_other");
            _minutesAgo_many = _texts.FindById<BitmapTextNode>("minutesAgo_many");
            _minutesAgo_few = _texts.FindById<BitmapTextNode>("minutesAgo_few");
            _minutesAgo_two = _texts.FindById<BitmapTextNode>("minutesAgo_two");
            _minutesAgo_zero = _texts.FindById<BitmapTextNode>("minutesAgo_zero");
            _txtRestoreBtn = _texts.FindById<BitmapTextNode>("txtRestoreBtn");
            _okTxtRestoreBtn = _texts.FindById<BitmapTextNode>("okTxtRestoreBtn");
            _textsawesomeTxtTitle2MC = _texts.FindById<BitmapTextNode>("awesomeTxtTitle2MC");
            _restoreBtnTxt = _okBtn.FindById<BitmapTextNode>("RestoreBtnTxt");

            // The base runs only after all the lookups.
            base.InitializeComponents();
        }

        /// <summary>
        /// Each property returns what its text node currently displays, which is how code reads
        /// localized strings authored in the scene art.
        /// </summary>
        public string DaysAgoOneText
        {
            get
            {
                return _daysAgo_one.GetVisualText();
            }
        }

        public string DaysAgoOtherText
        {
            get
            {
                return _daysAgo_other.GetVisualText();
            }
        }

        public string DaysAgoManyText
        {
            get
            {
                return _daysAgo_many.GetVisualText();
            }
        }

        public string DaysAgoFewText
        {
            get
            {
                return _daysAgo_few.GetVisualText();
            }
        }

        public string DaysAgoTwoText
        {
            get
            {
                return _daysAgo_two.GetVisualText();
            }
        }

        public string DaysAgoZeroText
        {
            get
            {
                return _daysAgo_zero.GetVisualText();
            }
        }

        public string HoursAgoOneText
        {
            get
            {
                return _hoursAgo_one.GetVisualText();
            }
        }

        public string HoursAgoOtherText
        {
            get
            {
                return _hoursAgo_other.GetVisualText();
            }
        }

        public string HoursAgoManyText
        {
            get
            {
                return _hoursAgo_many.GetVisualText();
            }
        }

        public string HoursAgoFewText
        {
            get
            {
                return _hoursAgo_few.GetVisualText();
            }
        }

        public string HoursAgoTwoText
        {
            get
            {
                return _hoursAgo_two.GetVisualText();
            }
        }

        public string HoursAgoZeroText
        {
            get
            {
                return _hoursAgo_zero.GetVisualText();
            }
        }

        /// <summary>
        /// The formatter calls string.Format with hours and then minutes on its hoursMinutesAgo
        /// text, so a text used there takes {0} for hours and {1} for minutes.
        /// </summary>
        public string HoursMinutesAgoTxtText
        {
            get
            {
                return _hoursMinutesAgoTxt.GetVisualText();
            }
        }

        public string MinutesAgoOneText
        {
            get
            {
                return _minutesAgo_one.GetVisualText();
            }
        }

        public string MinutesAgoOtherText
        {
            get
            {
                return _minutesAgo_other.GetVisualText();
            }
        }

        public string MinutesAgoManyText
        {
            get
            {
                return _minutesAgo_many.GetVisualText();
            }
        }

        public string MinutesAgoFewText
        {
            get
            {
                return _minutesAgo_few.GetVisualText();
            }
        }

        public string MinutesAgoTwoText
        {
            get
            {
                return _minutesAgo_two.GetVisualText();
            }
        }

        public string MinutesAgoZeroText
        {
            get
            {
                return _minutesAgo_zero.GetVisualText();
            }
        }

        public string TxtRestoreBtnText
        {
            get
            {
                return _txtRestoreBtn.GetVisualText();
            }
        }

        /// <summary>
        /// Source of the label that SetBalance puts on the OK button.
        /// </summary>
        public string OkTxtRestoreBtnText
        {
            get
            {
                return _okTxtRestoreBtn.GetVisualText();
            }
        }

        /// <summary>
        /// Reads the node under the popup root, not the one under texts.
        /// </summary>
        public string AwesomeTxtTitle2MCText
        {
            get
            {
                return _awesomeTxtTitle2MC.GetVisualText();
            }
        }

        #endregion

    }
}
