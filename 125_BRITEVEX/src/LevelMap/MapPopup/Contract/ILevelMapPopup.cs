/*
 * Gathers every level map popup role into one view: a content view with a LevelMapPopupResult,
 * behaviour, frame updates, onboarding, SlotoCity, item scrolling, scroll area and geometry, and
 * the finish view.
 */
using Monosyne.Scene.V3;
using SF.Common.Navigation;
using SF.Common.UI;
using BRITEVEX.Presenters.Presenter;

namespace BRITEVEX.LevelMap.MapPopup.Contract
{
    public interface ILevelMapPopup :
        IContentView<AbstractNode>,
        IContentViewWithResult<LevelMapPopupResult, AbstractNode>,
        ILevelMapPopupBehaviourView,
        IPresenterView,
        ILevelMapPopupFrameUpdate,
        ILevelMapPopupOnBoardingView,
        ILevelMapSlotoCityView,
        ILevelMapPopupItemsScrollView,
        ILevelMapScrollArea,
        ILevelMapPopupScroll,
        ILevelMapSlotoCityPresenterView, 
        ILevelMapFinishView
    {
        /// <summary>
        /// Each Add method takes one of the child view types that ILevelMapPopupScenesFactory
        /// creates: avatar, SlotoCity gate and back, finish map and tutorial.
        /// </summary>
        void AddAvatar(ILevelMapAvatarView avatarView);
        void AddSlotoCityGate(ILevelMapSlotoCityView slotoCityGate);
        void AddSlotoCityBack(ILevelMapSlotoCityView slotoCityBack);
        void AddFinishViewScreen(ILevelMapFinishView finishMapView);
        void AddOnBoardingTutorial(ILevelMapOnBoardingView tutorialView);
    }
}
