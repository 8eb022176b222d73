/*
 * Drives the Leprechaun start popup: it fills in the prize, timer and card-reward texts and closes
 * the popup after an exit animation. The _withReward flag, set by whichever reward method ran
 * last, decides which hide event the popup control receives. A close can start from the OK button,
 * the back button or HideTimer. All three go through CloseWithAnimation, which lets only the first
 * call through and closes the popup once the hide event's task completes.
 */
namespace BRITEVEX.Leprechaun.View
{
    using System;
    using System.Threading;
    using Monosyne.Content;
    using Monosyne.Ext;
    using Monosyne.Ext.Utils;
    using Localization.API.PluralText;
    using Model;
    using Monosyne;
    using Monosyne.Scene.V3;
    using Monosyne.Scene.V3.Widgets;
    using Interface;
    using SlotoCards.API.Model;
    using SF.Common.UI;

    [SceneResource("Leprechaun/LeprechaunPopups/sceneStartPopup@.object")]
    public partial class LeprechaunStartPopup : PopupV3<Unit>, ILeprechaunPrizeView, ILeprechaunTimerView
    {
        private readonly IPluralTextResolver _textResolver;
        /// <summary>
        /// Set when the first close begins and never cleared, so every later close request is
        /// ignored.
        /// </summary>
        private bool _isClosing;
        /// <summary>
        /// True after a card reward was set, false after a coins-only reward; it chooses between
        /// the hide and hideWithOut events.
        /// </summary>
        private bool _withReward;

        /// <summary>
        /// Starts with an empty handler, so Invoke needs no null check.
        /// </summary>
        public event Action Disposing = delegate { };

        public LeprechaunStartPopup(ContainerNode node, Monosyne.Content.IHierarchicContentManager contentManager, IPluralTextResolver textResolver) : base(node, contentManager)
        {
            _textResolver = textResolver;
            _okBtn.Clicked += CloseWithAnimation;
        }

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
            // Raised only after base disposal has finished.
            Disposing.Invoke();
        }

        #region back button

        protected override void OnBackButton()
        {
            CloseWithAnimation();
        }

        #endregion

        #region content items

        /// <summary>
        /// Awaits the hide event's task before calling DoClose, so the popup result, Unit.Nothing,
        /// arrives only after the exit animation.
        /// </summary>
        private async void CloseWithAnimation()
        {
            if (_isClosing) return;

            _isClosing = true;

            // Pairs with the show variant: once SetCoinsOnlyReward has posted showWithOut, this
            // picks hideWithOut.
            var stateEvent = _withReward ? "hide" : "hideWithOut";

            await _popup.PostStateMachineEventAsync(stateEvent, CancellationToken.None);

            DoClose(Unit.Nothing);
        }

        public void SetPrizeText(string amount)
        {
            _coinsReward.TextRenderer.Text = amount;
        }

        public void SetSlotoCardRewardText(PackageInfoDto packageInfoDto)
        {
            SetSlotoCardRewardView();

            // BenefitBottomTxtText is the authored format string; count fills {0} and rareness
            // fills {1}.
            _benefitBottom.TextRenderer.Text = string.Format(BenefitBottomTxtText,
                    packageInfoDto.count, packageInfoDto.rareness);

            // Hands the resolver this popup and the id pattern whose {0} takes the plural category
            // names, so it can reach the six cardsPluralTxt templates.
            _textResolver.InitFromArt(this, "cardsPluralTxt_{0}");

            // Picks the template for the plural category of totalCount; in a language with English
            // rules, 1 selects the "one" text and 5 the "other" text, and the chosen template then
            // gets totalCount as {0}.
            var text = _textResolver.Resolve(packageInfoDto.totalCount);

            _benefitTop.TextRenderer.Text = string.Format(text, packageInfoDto.totalCount);
        }

        public void SetSlotoCardRewardView()
        {
            _withReward = true;
        }

        public void SetCoinsOnlyReward(bool isCompleted)
        {
            // Also posts showWithOut right away, so the coins-only layout is shown as soon as this
            // is called.
            _withReward = false;
            Popup_ShowWithOut();
        }

        public void SetTimer(string timeLeft)
        {
            _timerTxt.TextRenderer.Text = timeLeft;
        }

        /// <summary>
        /// On this popup, hiding the timer closes the whole popup through the same guarded path as
        /// the OK button.
        /// </summary>
        public void HideTimer()
        {
            CloseWithAnimation();
        }

        public void ShowTimer()
        {
        }

        #endregion

        #region call back methods

        /// <summary>
        /// Each method below posts one named event to a state machine; CloseWithAnimation posts its
        /// hide events directly instead of calling these.
        /// </summary>
        public void Popup_Show()
        {
            _popup.PostStateMachineEvent("show");
        }

        public void Popup_ShowWithOut()
        {
            _popup.PostStateMachineEvent("showWithOut");
        }

        public void Popup_Hide()
        {
            _popup.PostStateMachineEvent("hide");
        }

        public void Popup_HideWithOut()
        {
            _popup.PostStateMachineEvent("hideWithOut");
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

        #endregion
    }
}
