namespace BRITEVEX.CasinoGuard.ChallengePopup.Presenter.Interface
{
    using System.Threading;
    using System.Threading.Tasks;

    /// <summary>
    /// Intro popup built on the flow popup.
    /// </summary>
    public interface ICasinoGuardIntroPopup: ICasinoGuardFlowPopup
    {
        string FallbackDialogLine { get; }
        /// <summary>
        /// Анимация открытия сейфа (начало)
        /// </summary>
        void OpeningAnimation();

        /// <summary>
        /// Показать иконки (если есть и когда посчитаем нужным)
        /// </summary>
        void ShowRewards();

        
        void SetClosingCondition();

        /// <summary>
        /// Awaitable close animation, with cancellation.
        /// </summary>
        Task CloseAnimation(CancellationToken cancellationToken);
    }
}
