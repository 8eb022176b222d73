/*
 * Complete popup contract extending the flow popup with a fallback dialog line, a closing
 * condition setter and two cancellable awaited steps for showing rewards and the closing
 * animation.
 */
namespace BRITEVEX.CasinoGuard.ChallengePopup.Presenter.Interface
{
    using System.Threading;
    using System.Threading.Tasks;

    public interface ICasinoGuardCompletePopup: ICasinoGuardFlowPopup
    {
        string FallbackCompleteDialogLine { get; }
        /// <summary>
        /// Анимация открытия сейфа (начало)
        /// </summary>
        void OpeningCompleteAnimation();

        Task ShowCompleteRewards(CancellationToken cancellationToken);
        void SetCompleteClosingCondition();
        Task CloseCompleteAnimation(CancellationToken cancellationToken);
    }
}
