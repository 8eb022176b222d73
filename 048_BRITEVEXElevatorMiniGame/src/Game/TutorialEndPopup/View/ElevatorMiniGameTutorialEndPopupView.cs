/*
 * Binds the tutorial popup scene and registers the got-it button as the close button. The got-it
 * button and the info container are found under the tutorial node rather than the scene root. The
 * game and the info container are exposed for the presenter's image node.
 */
using Monosyne;
using Monosyne.Content;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using SF.Common.UI;
using SF.Common.UI.Controls.V3;
using BRITEVEX.ElevatorMiniGame.Game.TutorialEndPopup.Presenter;

namespace BRITEVEX.ElevatorMiniGame.Game.TutorialEndPopup.View
{
    [SceneResource("MiniGame/Elevator/Popups/Tutorial/sceneTutorialPopup@.object", ScreenConstructor.FullScreenUUPopup)]
    public class ElevatorMiniGameTutorialEndPopupView : PopupV3<Unit>, IElevatorMiniGameTutorialEndPopupView
    {
        public ControlNode _tutorial;
        public ButtonNode _btnGotIt;
        public ContainerNode _tutorialInfo;

        public ElevatorMiniGameTutorialEndPopupView(Monosyne.Scene.V3.ContainerNode node, IHierarchicContentManager contentManager) : 
            base(node, contentManager)
        {
            // The got-it button acts as the popup's close button.
            HandleCloseButton(_btnGotIt);
        }

        /// <summary>
        /// Exposes the popup's game so the presenter can construct a WebImageNode for this scene.
        /// </summary>
        public Monosyne.Game SceneGame => Game;

        public ContainerNode InfoPlaceholder => _tutorialInfo;

        public void BtnGotIt_Up()
        {
            _btnGotIt.PostStateMachineEvent("up");
        }

        protected override void InitializeComponents()
        {
            _tutorial = _sceneObject.FindById<ControlNode>("tutorial");
            _btnGotIt = _tutorial.FindById<ButtonNode>("btnGotIt");
            _tutorialInfo = _tutorial.FindById<ContainerNode>("tutorialInfo");
            base.InitializeComponents();
        }
    }
}
