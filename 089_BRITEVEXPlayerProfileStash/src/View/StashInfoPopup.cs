/*
 * Info popup with a single close button; clicking it closes the popup with Unit.Nothing as the
 * result. The constructor both subscribes to the click and passes the button to HandleCloseButton,
 * so _closeBtn must already be found when the constructor body runs.
 */
using Monosyne;
using Monosyne.Content;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using SF.Common.UI;
using JetBrains.Annotations;

namespace BRITEVEX.PlayerProfile.Stash.View
{
    [SceneResource("PlayersProfile/Popup/Stash/sceneTutorial@.object")]
    public class StashInfoPopup : PopupV3<Unit>
    {
        public ButtonNode _closeBtn;

        public StashInfoPopup(ContainerNode node, IHierarchicContentManager contentManager) : base(node, contentManager)
        {
            // The popup's result type is Unit, so closing returns no value beyond Unit.Nothing.
            _closeBtn.Clicked += () => DoClose(Unit.Nothing);
            HandleCloseButton(_closeBtn);
        }

        [UsedImplicitly]
        public void CloseBtn_Up()
        {
            _closeBtn.PostStateMachineEvent("up");
        }

        protected override void InitializeComponents()
        {
            _closeBtn = _sceneObject.FindById<ButtonNode>("closeBtn");
            
            base.InitializeComponents();
        }
    }
}
