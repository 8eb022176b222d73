namespace BRITEVEX.CasinoGuard.ChallengePopup.Presenter.Interface
{
    using System;
    using System.Collections.Generic;
    using Monosyne.Scene.V3;
    using BRITEVEX.CasinoGuard.Model;
    using BRITEVEX.Presenters.Presenter;

    /// <summary>
    /// Base flow popup shared by the intro, complete and losing popups.
    /// </summary>
    public interface ICasinoGuardFlowPopup : IPresenterView
    {
        event Action BubbleSpeechFinished;
        /// <summary>
        /// Срабатывает после завершения основной анимации появления сейфа
        /// </summary>
        event Action PopupOpened;

        event Action PopupClosing;

        /// <summary>
        /// Speech bubble lines are shown from this array.
        /// </summary>
        void SetDialogLines(string[] dialogLines);
        void SetCoinPrize(string prize);

        void AddRewardIcons(List<AbstractNode> icons);
        
        /// <summary>
        /// The background is supplied as a scene node.
        /// </summary>
        void SetBackground(AbstractNode node);
    
        void ClosePopup();
        /// <summary>
        /// Немедленная установка состояния скрытия,
        /// потом может быть дополнена анимацией
        /// </summary>
        void HideCharacters();

        /// <summary>
        /// Включить анимацию открытия сейфа
        /// </summary>
        void OpenClosedSafe();
        void SetIdleCharacters();
    }
}
