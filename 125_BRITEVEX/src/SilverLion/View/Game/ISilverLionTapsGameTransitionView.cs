/*
 * Transition screen view: buy and close click events, four container nodes for animations,
 * background and extra benefits, an awaitable ShowTransition, buy-button controls and promo text
 * variants.
 */
using System.Threading.Tasks;
using Monosyne.Scene.V3;
using BRITEVEX.Presenters.Presenter;
using BRITEVEX.SilverLion.View.AdditionalResources;
using System;

namespace BRITEVEX.SilverLion.View.Game
{
    public interface ISilverLionTapsGameTransitionView : IPresenterView
    {
        /// <summary>
        /// Both events are parameterless; subscribers learn only that the button was clicked.
        /// </summary>
        event Action BuyButtonClicked;
        event Action CloseButtonClicked;
        ContainerNode GirlsAnimationHolder { get; }
        ContainerNode TransitionLogoAnimationHolder { get; }
        
        ContainerNode BackgroundHolder { get; }
        
        ContainerNode ExtraBenefitsHolder { get; }
        
        Task ShowTransition();
        void ShowBuyBtn();
        void HideItemsUnderConfirmBuyDialogue();
        void SetPurchaseText(string text);
        void StartPremiumBgIntroAnim(SilverLionTapGamePremiumBgView premiumBg);
        void ShowPremiumRoundOnUsAnimation();
        void SetBenefitButtonOn();
        void LockBuyButtonsDuringPayment(bool isLocked);
        /// <summary>
        /// Text variants take a duration in seconds, an opened-tiles count, both, or neither,
        /// depending on the message.
        /// </summary>
        void ShowDefaultText();
        void ShowOnlyVipBenefitText(int durationSec);
        void ShowVipAndTilesPromoText(int durationSec, int openedTilesCount);
        void ShowExtraPromoTimeText(int durationSec);
        void ShowTilesPromoText(int openedTilesCount);
        void ShowTilesPromoAndTimeText(int durationSec, int openedTilesCount);
    }
}
