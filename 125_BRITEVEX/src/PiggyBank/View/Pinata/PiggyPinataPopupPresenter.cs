/*
 * Drives the popup that shows piggy and pinata balances and offers to buy or break them. The
 * constructor wires view buttons and events to private handlers, and OnViewDispose unwires the
 * same set. SetAmountAndCost records whether the pinata is full, and PopupShown later reads that
 * flag, so it must be called before the popup appears. In the promo-code path, pre-promotion
 * balances are shown first. The code then awaits the view's animation and counts both balances up
 * to their promotion values with frame-driven animators. Break mode blocks closing and stops the
 * piggy button from buying. Several interface members do nothing here.
 */
using System;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using Core.Utils;
using Monosyne;
using Monosyne.Ext;
using Monosyne.Ext.Utils;
using Monosyne.Scene.V3;
using SF.Common.Network;
using SF.Common.UI;
using SF.Common.UI.Controls.V3;
using BRITEVEX.PiggyBank.API.Model;
using BRITEVEX.Presenters.Presenter;
using BRITEVEX.Shared.PerksPlus.View;

namespace BRITEVEX.PiggyBank.View.Pinata
{
    public class PiggyPinataPopupPresenter : PresenterBase<IPiggyPinataPopup>, IBuyBreakPiggyBankPopup, IPerksPlusView
    {
        /// <summary>
        /// Duration passed to both balance animators in StartBalanceUpdate.
        /// </summary>
        const float BalanceUpdateTime = 500f;

        public event Action PerksPlusButtonClicked = delegate { };

        public event Action BuyBreakPiggyBank = delegate { };
        public event Action Shown = delegate { };
        public event Action InfoButtonClicked = delegate { };

        /// <summary>
        /// Created once in the constructor. It is attached to the background container only in
        /// SetBackground and disposed in OnViewDispose.
        /// </summary>
        private readonly WebImageNode _bgImage;

        /// <summary>
        /// Set by SetAmountAndCost and read in PopupShown to decide whether to show the full-pinata
        /// state.
        /// </summary>
        private bool _isPinataFull;

        /// <summary>
        /// Starts as true. SetBreakMode(true) clears it, after which back and close requests are
        /// ignored.
        /// </summary>
        bool _isClosable = true;
        /// <summary>
        /// Stays null unless StartBalanceUpdate runs, which is why disposal checks for null.
        /// </summary>
        ProgressAnimator _piggyProgressAnimator;
        ProgressAnimator _pinataProgressAnimator;

        public PiggyPinataPopupPresenter(PresenterParameters parameters, WebImageLoader webImageLoader)
            : base(parameters)
        {
            _bgImage = new WebImageNode(View.Popup.Game, webImageLoader, true);
            View.BackPressed += HandleBackPressed;
            // The buy button, the secondary buy button and the piggy button all raise the same
            // BuyBreakPiggyBank event.
            View.BuyButton.Clicked += HandleBuyClicked;
            View.BuySbButton.Clicked += HandleBuyClicked;
            View.PiggyButton.Clicked += HandleBuyClicked;
            View.CloseButton.Clicked += ClosePopup;
            View.InfoButton.Clicked += HandleInfoButtonClicked;
            View.PromotionIndicationBtn.Clicked += HandlePromotionIndicationClicked;
            View.Shown += PopupShown;
        }

        public void ShowPerksPlusIndication()
        {
            View.ShowPerksPlus();
        }

        public void HidePerksPlusIndication()
        {
            View.HidePerksPlus();
        }

        public ContainerNode ExtraBenefitsContainer => View.ExtraBenefitsBoxContainer;
        public PopupV3<Unit> Popup => View.Popup;
        public bool IsDynamicBackgroundSupported => true;

        public void SetAmountAndCost(TwoPiggiesModel piggyModel, string costWithSign, bool isBuyingWithGems = false, bool canBePurchaseWithSlotoBucks = false)
        {
            // A null model gives a piggy balance of 0 and falls back to PiggyBankModel.Empty for
            // the pinata, so the texts still get values.
            var piggyBalance = piggyModel?.GetModel(PiggyType.Piggy).Balance ?? 0;
            var pinataModel = piggyModel?.GetModel(PiggyType.Pinata) ?? PiggyBankModel.Empty;
            
            // canBePurchaseWithSlotoBucks selects the break-button variant.
            View.SetButtonBreak(canBePurchaseWithSlotoBucks);

            View.SetCostText(costWithSign);
            View.SetPiggyCoinsAmount(piggyBalance.ToCommaSeparatedString());
            View.SetPinataCoinsAmount(pinataModel.Balance.ToCommaSeparatedString());

            _isPinataFull = pinataModel.IsFull;
        }

        public void WithWobble()
        {
        }

        /// <summary>
        /// In break mode, the popup cannot be closed by back or close. The piggy button also stops
        /// triggering a purchase, while the two buy buttons keep working.
        /// </summary>
        public void SetBreakMode(bool breakMode)
        {
            _isClosable = !breakMode;

            if (breakMode)
                View.PiggyButton.Clicked -= HandleBuyClicked;
        }

        public void SetReplayMode()
        {
        }

        public void DefaultPig()
        {
        }

        public void SetSmallState()
        {
        }

        /// <summary>
        /// Shows the promo indication first, then sets its text to the percentage formatted with
        /// thousands separators.
        /// </summary>
        public void SetMoreCoinsPercentage(Double coinsPercentage)
        {
            View.ShowPromoIndication();
            View.SetPromoPercentText(coinsPercentage.ToCommaSeparatedString());
        }
        
        public void SetPromotionBalance(TwoPiggiesModel model)
        {
            SetupPromotionTexts(model);
        }
        
        /// <summary>
        /// Shows the current balances as the amounts and gives the view both balance and promotion
        /// balance for each piggy, so it can present the club bonus.
        /// </summary>
        public void SetSlotoClubPromotion(Double clubPercentage, String label, TwoPiggiesModel piggyModels)
        {
            var piggyModel = piggyModels.GetModel(PiggyType.Piggy);
            var pinataModel = piggyModels.GetModel(PiggyType.Pinata);
            
            View.SetPiggyCoinsAmount(piggyModel.Balance.ToCommaSeparatedString());
            View.SetPinataCoinsAmount(pinataModel.Balance.ToCommaSeparatedString());
            View.SetSlotoClubBonus(clubPercentage, label, piggyModel.Balance, piggyModel.PromotionBalance, pinataModel.Balance,
                pinataModel.PromotionBalance);
        }
        
        /// <summary>
        /// Shows the promotion balances as the amounts and the piggy's plain balance as the "was"
        /// value. For example, balance 1,000 and promotion balance 1,500 display 1,500 with 1,000
        /// as "was".
        /// </summary>
        void SetupPromotionTexts(TwoPiggiesModel piggyModels)
        {
            var piggyModel = piggyModels.GetModel(PiggyType.Piggy);

            var pinataModel = piggyModels.GetModel(PiggyType.Pinata);
            View.SetPiggyCoinsAmount(piggyModel.PromotionBalance.ToCommaSeparatedString());
            View.SetPinataCoinsAmount(pinataModel.PromotionBalance.ToCommaSeparatedString());
            View.SetWasValue(piggyModel.Balance.ToCommaSeparatedString());
        }

        /// <summary>
        /// Sets the texts to the pre-promotion balances, then awaits the view's promo-code
        /// animation. If cancellation is requested by then, it returns and the texts stay at the
        /// old balances. Otherwise the balances count up to their promotion values.
        /// </summary>
        public async Task ShowPromocodeStateWithAnimation(TwoPiggiesModel piggyModels, CancellationToken cancellationToken)
        {
            var piggyModel = piggyModels.GetModel(PiggyType.Piggy);
            View.SetPromocodePercentText(piggyModel.PromoCodeMultiplier.ToCommaSeparatedString());
            View.SetPiggyCoinsAmount(piggyModel.Balance.ToCommaSeparatedString());
            View.SetPinataCoinsAmount(piggyModels.GetModel(PiggyType.Pinata).Balance.ToCommaSeparatedString());
            View.SetWasValue(piggyModel.Balance.ToCommaSeparatedString());

            await View.ShowPromocodeAnimation(cancellationToken);

            if (cancellationToken.IsCancellationRequested)
                return;

            StartBalanceUpdate(piggyModels);
        }

        /// <summary>
        /// This popup has no increase animation, so the returned task is already complete.
        /// </summary>
        public Task Increase()
        {
            return TaskUtils.CompletedTask;
        }

        /// <summary>
        /// Shows the final promo-code state at once, with no count-up, jumping straight to the
        /// promotion balances.
        /// </summary>
        public void ShowPromocodeStateWithoutAnimation(TwoPiggiesModel piggyModels)
        {
            View.ShowPromocodeIndication();
            
            var promoMultiplier = piggyModels.GetModel(PiggyType.Piggy).PromoCodeMultiplier;
            
            View.SetPromocodePercentText(promoMultiplier.ToCommaSeparatedString());
            
            SetupPromotionTexts(piggyModels);
        }

        public void PiggyAnimate()
        {
        }
        
        
        public void ShowBreakItNowIntro()
        {
        }

        public void HideExtraBenefitsBox()
        {
        }

        /// <summary>
        /// Attaches the shared image node, gives it the stream and switches the view into its
        /// dynamic-background state.
        /// </summary>
        public void SetBackground(Stream bgStream)
        {
            View.BgContainer.AddChild(_bgImage);
            _bgImage.Stream = bgStream;
            View.SetDynamicBgState();
        }

        /// <summary>
        /// Each animator starts at the model's balance and is advanced by View.FramePulse, writing
        /// every intermediate value back as formatted text. For example, a piggy going from 1,000
        /// to 1,500 shows rising values from 1,000 to 1,500 over BalanceUpdateTime.
        /// </summary>
        void StartBalanceUpdate(TwoPiggiesModel piggyModels)
        {
            var piggyModel = piggyModels.GetModel(PiggyType.Piggy);
            var pinataModel = piggyModels.GetModel(PiggyType.Pinata);
            
            _piggyProgressAnimator = new ProgressAnimator(View.FramePulse, piggyModel.Balance, 
                balance => View.SetPiggyCoinsAmount(balance.ToCommaSeparatedString()), null, null, false);

            _pinataProgressAnimator = new ProgressAnimator(View.FramePulse, pinataModel.Balance, 
                balance => View.SetPinataCoinsAmount(balance.ToCommaSeparatedString()), null, null, false);
            
            _piggyProgressAnimator.Animate(piggyModel.Balance, piggyModel.PromotionBalance, BalanceUpdateTime);
            _pinataProgressAnimator.Animate(pinataModel.Balance, pinataModel.PromotionBalance, BalanceUpdateTime);
        }

        void HandleBackPressed()
        {
            ClosePopup();
        }

        void HandleBuyClicked()
        {
            BuyBreakPiggyBank();
        }

        void HandlePromotionIndicationClicked()
        {
            PerksPlusButtonClicked();
        }

        public void EnableInfoBtn()
        {
            View.InfoButton.Disabled = false;
        }

        /// <summary>
        /// Disables the button before raising the event, so repeated clicks do not raise it again
        /// until EnableInfoBtn is called.
        /// </summary>
        void HandleInfoButtonClicked()
        {
            View.InfoButton.Disabled = true;
            InfoButtonClicked();
        }

        /// <summary>
        /// Both the back and close paths come here. When not closable, the request is dropped and
        /// the popup stays open.
        /// </summary>
        void ClosePopup()
        {
            if (_isClosable)
                View.Popup.DoClose(Unit.Nothing);
        }

        /// <summary>
        /// Starts the pinata animation before applying the full-pinata state, then raises Shown
        /// last so listeners see the popup in its final state.
        /// </summary>
        void PopupShown()
        {
            View.StartPinataAnimation();

            if (_isPinataFull)
                View.ShowFullPinata();
            
            Shown();
        }

        /// <summary>
        /// Removes every handler attached in the constructor. The animators are disposed only if
        /// StartBalanceUpdate created them.
        /// </summary>
        protected override void OnViewDispose()
        {
            View.BackPressed -= HandleBackPressed;
            View.BuyButton.Clicked -= HandleBuyClicked;
            View.BuySbButton.Clicked -= HandleBuyClicked;
            View.PiggyButton.Clicked -= HandleBuyClicked;
            View.CloseButton.Clicked -= ClosePopup;
            View.InfoButton.Clicked -= HandleInfoButtonClicked;
            View.PromotionIndicationBtn.Clicked -= HandlePromotionIndicationClicked;
            View.Shown -= PopupShown;
            (_piggyProgressAnimator).DisposeIfNotNull();
            (_pinataProgressAnimator).DisposeIfNotNull();
            _bgImage.DisposeIfNotNull();
        }
    }
}
