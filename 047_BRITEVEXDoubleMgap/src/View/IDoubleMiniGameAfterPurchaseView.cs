/*
 * Contract for the main mini-game screen. It joins the spin-indication view with a content view
 * that yields a Unit result and with ICancellable. Input arrives as events such as SpinClicked,
 * HandClicked, Swiped and BackButtonClicked. The presenter drives the screen through boolean
 * disable and visibility flags and many one-shot commands for reels, texts, sounds and lantern
 * animations.
 */
using System;
using System.Threading.Tasks;
using Monosyne;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using SF.Common.Navigation;
using SF.Common.UI;
using BRITEVEX.Presenters.Presenter;
using CheckBoxNode = SF.Common.UI.ModelView.CheckBoxNode;

namespace BRITEVEX.DoubleMgap.View
{
    
    public interface IDoubleMiniGameAfterPurchaseView : IPresenterView, IDoubleMiniGameAfterPurchaseDoubleSpinView, IDisposable,
        IContentViewWithResult<Unit, AbstractNode>, ICancellable
    {
        event Action CloseClicked;
        event Action BtnClicked;
        event Action LuckySpinShown;
        event Action SpinClicked;

        event Action HandClicked;
        event Action Swiped;
        event Action BackButtonClicked;
        event Action OnViewShow;
        event Action Disposing;
        ContainerNode ExtraBenefitsBoxContainer { get; }
        CheckBoxNode ShareBtn { get; }
        ContainerNode CoinsDestinationPoint { get; }

        ControlNode GetReel(int index);
        
        bool BtnDisable { get; set; }
        bool SpinDisabled { get; set; }
        bool HandBtnDisabled { get; set; }
        bool SwipeTouchDisabled { get; set; }
        bool ShareVisible { get; set; }
        bool ShareDisabled { get; set; }
        bool ShareFreeCoinsVisible { get; set; }

        void Subscribe();

        void PlaySoundDefault();
        void StopReel(int index);
        void B1Hide();
        void HideCloseBtn();
        void InfoBuy();
        void ImpulseHandBtn();
        void B12On();
        void TurnOnSpinBtn();
        void HandBtnDefault();
        /// <summary>
        /// The same purchase flag is also passed to ShowInfoPurchase and EnableSpinningState, so
        /// the purchase text, info and spinning state can all reflect one purchase option.
        /// </summary>
        void SetPurchaseText(string text, bool canBePurchaseWithSlotoBucks);
        void SetSpinText(string text);
        void SetBtnText(string text);
        /// <summary>
        /// FromStopToStart and ShowInnerCircleStampAnimation return tasks, so callers can await the
        /// end of those animations before the next step.
        /// </summary>
        Task FromStopToStart();
        void HideExtraBenefitsBox();
        void DownSpinBtn();
        void PutHandBtn();
        void SetOfferTopText(string text);
        void SetOfferMiddleText(string text);
        void SetOfferBottomText(string text);
        void SetDescriptionMultiplier(double multiplier);
        void ShowInfoPurchase(bool canBePurchaseWithSlotoBucks);
        void SetBaseAmount(string text);
        void SetWinMultiplier(string text);
        void SetTotalAmount(string text);
        void HideInfo();
        void HideStampsCardsIndication();
        void ShowCheckBox();
        void EndMachine();
        void HideLuckyBackground();
        void PlaySound();
        void PlayJP3Sound();
        void StopSound();
        void PlaySunWin();
        void PlayLineDefault();
        void PlayLineWin();
        void PlayCoinsWin();
        void InfoErrorToBuy();
        void PlayB12Default();
        /// <summary>
        /// Takes a DoubleLanternType plus the inner-circle flag that the jackpot and small
        /// multiplier animations also carry.
        /// </summary>
        void AnimateLantern(DoubleLanternType type, bool isInnerCircle);
        void AnimateLanternBuy();
        
        Task<Unit> ShowInnerCircleStampAnimation();
    }
}
