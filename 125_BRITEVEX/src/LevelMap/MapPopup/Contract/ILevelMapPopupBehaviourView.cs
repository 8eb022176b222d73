/*
 * Adds popup lifecycle to the completion, scroll lock, avatar, onboarding, SlotoCity and frame
 * update roles: Displayed, ShowLevels and CloseClicked events, setting the scroll offset, showing
 * the normal or finish state, and header and close button control.
 */
using System;
using BRITEVEX.Presenters.Presenter;

namespace BRITEVEX.LevelMap.MapPopup.Contract
{
    public interface ILevelMapPopupBehaviourView :
        ILevelMapPopupCompleter,
        ILevelMapPopupScrollLock,
        ILevelMapPopupAvatarView,
        IPresenterView,
        ILevelMapPopupFrameUpdate,
        ILevelMapPopupOnBoardingView,
        ILevelMapSlotoCityView,
        IDisposable
    {
        event Action Displayed;
        event Action ShowLevels;
        event Action CloseClicked;
        void SetScrollOffset(float value);
        void Show();
        void ShowFinish();
        void HideCloseButton();
        /// <summary>
        /// The default immediately = true is compiled into each call site, so changing it affects
        /// only callers that are rebuilt.
        /// </summary>
        void HideHeader(bool immediately = true);
        void ShowHeaderAfterOnBoarding();
        void ShowHeader();
    }
}
