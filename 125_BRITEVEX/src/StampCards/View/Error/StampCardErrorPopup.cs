/*
 * Error popup whose only control, the back-to-game button, closes it. Its button and text nodes
 * are looked up by id in InitializeComponents.
 */
using JetBrains.Annotations;
using Monosyne;
using Monosyne.Content;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using SF.Common;
using SF.Common.UI;
using SF.Common.UI.Controls;

namespace BRITEVEX.StampCards.View.Error
{
    [SceneResource("StampCards/ErrorPopup/sceneErrorPopup@.object")]
    public class StampCardErrorPopup : PopupV3<Unit>
    {
        public ButtonNode _backToGameBtn;
        public BitmapTextNode _txt2;
        public BitmapTextNode _txt1;
        public BitmapTextNode _backToGameTxt;

        public StampCardErrorPopup([NotNull] ContainerNode node, [NotNull] IHierarchicContentManager contentManager)
            : base(node, contentManager)
        {
            // This relies on InitializeComponents having assigned _backToGameBtn before this line
            // runs.
            HandleCloseButton(_backToGameBtn);
        }

        public void BackToGameBtn_Up()
        {
            // This posts "up" to the button's own state machine, the same event a release would
            // produce.
            _backToGameBtn.PostStateMachineEvent("up");
        }


        protected override void InitializeComponents()
        {
            _backToGameBtn = _sceneObject.FindById<ButtonNode>("backToGameBtn");
            _txt2 = _sceneObject.FindById<BitmapTextNode>("txt2");
            _txt1 = _sceneObject.FindById<BitmapTextNode>("txt1");
            // The label is searched inside the button, not from the scene root.
            _backToGameTxt = _backToGameBtn.FindById<BitmapTextNode>("backToGameTxt");
            base.InitializeComponents();
        }
    }
}
