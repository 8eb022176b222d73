/*
 * View for the jackpot panel. It shows itself with a fade-in or statically, toggles the minimize
 * button, and locks or unlocks the minor, major and grand tiers through separate methods. It sets
 * the value text for each tier by index, shows a winner through an awaitable call, and plays a
 * bet-increase animation for each tier. It shows general and locked tooltips or hides them all.
 * JackpotLockClicked reports the type of tier whose lock was clicked.
 */
using System;
using System.Threading.Tasks;
using BRITEVEX.Presenters.Presenter;
using BRITEVEX.SagaJackpot.Enum;

namespace BRITEVEX.SagaJackpot.View.Interface
{
    public interface ISagaJackpotPanel : IPresenterView
    {
        void ShowPanelFadeIn();

        void ShowPanelStatic();

        void SetMinimizeButtonVisibility(bool isVisible);

        void UnLockGrandJackpot();

        void UnlockMajorJackpot();

        void UnlockMinorJackpot();

        void LockGrandJackpot();

        void LockMajorJackpot();

        void LockMinorJackpot();

        /// <summary>
        /// Takes the winner's name, the tier index and whether that tier is locked, and returns a
        /// task the caller can await.
        /// </summary>
        Task ShowWinner(string winnerName, int index, bool isLocked);

        /// <summary>
        /// The amount is text that is already formatted, while the tooltip methods below take raw
        /// double bets.
        /// </summary>
        void SetJackpotValue(string amountText, int index);

        void ShowMinorBetIncreaseAnimation();

        void ShowMajorBetIncreaseAnimation();

        void ShowGrandBetIncreaseAnimation();

        void ShowGeneralTooltipBetToQualify(double bet);

        void ShowGeneralTooltipBetToPlayAllJackpots(double bet);

        void ShowGeneralTooltipBetToIncreaseChance();

        /// <summary>
        /// Takes the bet and the mini-game type of the locked tier.
        /// </summary>
        void ShowLockedTooltip(double bet, SagaJackpotMiniGameType type);

        void HideAllTooltips();

        event Action<SagaJackpotMiniGameType> JackpotLockClicked;
    }
}
