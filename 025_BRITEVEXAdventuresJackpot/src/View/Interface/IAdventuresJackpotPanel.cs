/*
 * Defines the jackpot panel view that a presenter drives. It covers how the panel appears, the
 * lock state of the grand and major jackpots, per-index value text and winners, and bet-increase
 * animations.
 */
using System.Threading.Tasks;
using BRITEVEX.Presenters.Presenter;

namespace BRITEVEX.AdventuresJackpot.View.Interface
{
    public interface IAdventuresJackpotPanel : IPresenterView
    {
        public void ShowPanelFadeIn();
        public void ShowPanelStatic();
        void SetMinimizeButtonVisibility(bool isVisible);
        void UnLockGrandJackpot();
        void UnlockMajorJackpot();
        void LockGrandJackpot();
        void LockMajorJackpot();
        /// <summary>
        /// Unlike the other members, ShowWinner returns a task that callers can await.
        /// </summary>
        Task ShowWinner(string winnerName, int index, bool isLocked);
        void SetJackpotValue(string amountText, int index);
        void ShowMinorBetIncreaseAnimation();
        void ShowMajorBetIncreaseAnimation();
        void ShowGrandBetIncreaseAnimation();
    }
}
