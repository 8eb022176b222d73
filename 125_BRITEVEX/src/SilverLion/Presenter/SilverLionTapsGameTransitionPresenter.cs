/*
 * Drives the screen between rounds that offers a premium round. It forwards the view's buy and
 * close clicks as its own events, places caller-supplied animation containers into the view's
 * holders and plays them, picks the benefits text from a PremiumRoundInfoModel, and shows the
 * formatted price of a payment option.
 */
using System;
using System.Threading.Tasks;
using PaymentPageTemplate.API;
using SF.Common.Blocks.V3;
using BRITEVEX.Presenters.Presenter;
using BRITEVEX.SilverLion.View.AdditionalResources;
using BRITEVEX.SilverLion.View.Game;
using BRITEVEX.StaticAssetsLoadingSettings;
using Linq.Extras;
using Monosyne.Components;
using Monosyne.Scene.V3;
using PaymentPageTemplate.API.Model;
using BRITEVEX.SilverLion.Data.Model;

namespace BRITEVEX.SilverLion.Presenter
{
    public class SilverLionTapsGameTransitionPresenter : PresenterBase<ISilverLionTapsGameTransitionView>
    {
        private readonly ICurrencyFormatter _currencyFormatter;
        private readonly IInnerCircleAvailableSettings _innerCircleAvailableSettings;
        /// <summary>
        /// Both events start with an empty handler, so raising them with no subscribers does not
        /// throw.
        /// </summary>
        public event Action BuyButtonClicked = () => { };
        public event Action CloseButtonClicked = () => { };
        
        public SilverLionTapsGameTransitionPresenter(PresenterParameters parameters,
            ICurrencyFormatter currencyFormatter, IInnerCircleAvailableSettings innerCircleAvailableSettings) : base(parameters)
        {
            _currencyFormatter = currencyFormatter;
            // These handlers are attached for the presenter's lifetime and removed in
            // OnViewDispose.
            View.BuyButtonClicked += OnBuyButtonClicked;
            View.CloseButtonClicked += OnCloseButtonClicked;
            _innerCircleAvailableSettings = innerCircleAvailableSettings;
        }
        
        public void ShowPremiumRoundOnUs()
        {
            View.ShowPremiumRoundOnUsAnimation();
        }
        
        /// <summary>
        /// A null container is ignored. Otherwise the container is added to the holder before its
        /// win or no-win animation starts.
        /// </summary>
        public void InitGirlsAnimation(SilverLionTapGameGirlsAnimView girlsContainer, bool withWinAnimation)
        {
            if (girlsContainer == null)
            {
                return;
            }

            View.GirlsAnimationHolder.AddChild(girlsContainer);
            if (withWinAnimation)
            {
                girlsContainer.StartGirlsWinAnimation();
            }
            else
            {
                girlsContainer.StartGirlsNoWinAnimation();
            }
        }

        public async Task ShowTransitionAnimation()
        {
            await View.ShowTransition();
        }
        
        /// <summary>
        /// The logo stays in the holder only while its animation plays. It is then removed and
        /// destroyed, so the returned task completes after removal.
        /// </summary>
        public async Task InitLogoAnimation(SilverLionTapGameTransitionLogoView logoContainer)
        {
            if (logoContainer == null)
            {
                return;
            }

            View.TransitionLogoAnimationHolder.AddChild(logoContainer);
            await logoContainer.PlayLogoAnim();
            View.TransitionLogoAnimationHolder.RemoveChild(logoContainer, ComponentRemoveMode.Destroy);
        }
        
        public void InitPremiumBg(SilverLionTapGamePremiumBgView bgContainer)
        {
            if (bgContainer == null)
            {
                return;
            }

            // Any previous background is destroyed before the new one is added, so the holder
            // keeps a single background.
            if (!View.BackgroundHolder.Children.IsNullOrEmpty())
            {
                View.BackgroundHolder.RemoveAllChildren(ComponentRemoveMode.Destroy);
            }
            View.BackgroundHolder.AddChild(bgContainer);
        }

        public void DisableButtonsDuringPayment(bool isLocked)
        {
            View.LockBuyButtonsDuringPayment(isLocked);
        }

        public void SetPremiumRoundBenefitsDescription(PremiumRoundInfoModel premiumRoundInfoModel)
        {
            // VIP time counts only when the inner circle is available and extra time is positive.
            // Both VIP branches show the VIP and promo seconds added together.
            var moreVipTimeEnabled =  _innerCircleAvailableSettings.IsAvailable && premiumRoundInfoModel.ExtraTime > 0;
            var tilesPromoEnabled = premiumRoundInfoModel.PromoTilesCount > 0;
            var promoTimeEnabled = premiumRoundInfoModel.PromoExtraTime > 0;   
            // Example: ExtraTime 10, PromoExtraTime 5 and 3 tiles give
            // ShowVipAndTilesPromoText(15, 3). With the inner circle unavailable, the same model
            // gives ShowTilesPromoAndTimeText(5, 3). All zero falls through to the default text.
            if (moreVipTimeEnabled && tilesPromoEnabled)
            {
                View.ShowVipAndTilesPromoText(premiumRoundInfoModel.ExtraTime + premiumRoundInfoModel.PromoExtraTime,
                    premiumRoundInfoModel.PromoTilesCount);
            }
            else if (moreVipTimeEnabled)
            {
                View.ShowOnlyVipBenefitText(premiumRoundInfoModel.ExtraTime + premiumRoundInfoModel.PromoExtraTime);
            }
            else if (promoTimeEnabled && tilesPromoEnabled)
            {
                View.ShowTilesPromoAndTimeText(premiumRoundInfoModel.PromoExtraTime,
                    premiumRoundInfoModel.PromoTilesCount);
            }
            else if (promoTimeEnabled)
            {
                View.ShowExtraPromoTimeText(premiumRoundInfoModel.PromoExtraTime);
            }
            else  if (tilesPromoEnabled)
            {
                View.ShowTilesPromoText(premiumRoundInfoModel.PromoTilesCount);
            }
            else
            {
                View.ShowDefaultText();
            }
        }

        private void OnBuyButtonClicked()
        {
            BuyButtonClicked();
        }

        private void OnCloseButtonClicked()
        {
            // The event is raised first, then the view hides the items under the buy confirmation.
            CloseButtonClicked();
            View.HideItemsUnderConfirmBuyDialogue();
        }

        protected override void OnViewDispose()
        {
            base.OnViewDispose();
            // Detaches the two handlers attached in the constructor.
            View.BuyButtonClicked -= OnBuyButtonClicked;
            View.CloseButtonClicked -= OnCloseButtonClicked;
        }

        public void SetPaymentData(PaymentPageTemplateOptionModel paymentPageTemplateOptionModel)
        {
            // The price text is the formatter's cost string, including the currency sign.
            View.SetPurchaseText(_currencyFormatter.FormatCostWithSign(paymentPageTemplateOptionModel));
        }

        public void SetBenefitButton()
        {
            View.SetBenefitButtonOn();
        }
    }
}
