/*
 * Losing popup contract extending the flow popup with a fallback dialog line and synchronous calls
 * for the closing condition and sad characters.
 */
namespace BRITEVEX.CasinoGuard.ChallengePopup.Presenter.Interface
{
    public interface ICasinoGuardLosingPopup : ICasinoGuardFlowPopup
    {
        string FallbackLosingDialogLine { get; }

        /// <summary>
        /// Анимация открытия сейфа (начало)
        /// </summary>
        void OpeningLosingAnimation();

        void SetLosingClosingCondition();

        void SetSadCharacters();
    }
}
