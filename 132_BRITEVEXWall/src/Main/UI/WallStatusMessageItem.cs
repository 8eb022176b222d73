/*
 * Shows a one-line status entry in the wall list, built from the user-name-and-message scene.
 * InitializeComponents resolves the layout group and its two text nodes, the constructor records
 * the group's size, and SetStatusMessage fills the status text.
 */
using System;
using Monosyne.Content;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Layout;
using SF.Common.UI;
using SF.Common.UI.ModelView;
using SF.Common.UI.ModelView.V3;
using BRITEVEX.Presenters.Presenter;

namespace BRITEVEX.Wall.Main.UI
{

    [SceneResource("Wall/MainVer2/sceneUserNameAndMessage.object", ScreenConstructor.ResourceName, ScreenVersion.Unknown)]
    public class WallStatusMessageItem : ScrollItemNode, IWallStatusMessageItem
    {

        public LinearLayoutGroupNode _layoutGroup;
        public BitmapTextNode _statusMessageTxt;
        public BitmapTextNode _userNameTxt;

        public event Action Disposing = () => {};

        public WallStatusMessageItem(AbstractNode node, IHierarchicContentManager contentManager) : base(node, contentManager)
        {
            // Measured once from the layout group's bounding rect; as a get-only property it does
            // not follow later text changes.
            ViewItemSize = new Monosyne.Size(_layoutGroup.BoundingRect.Width,_layoutGroup.BoundingRect.Height);
        }

        public Monosyne.Size ViewItemSize { get; }

        public void SetStatusMessage(string statusMessage)
        {
            _statusMessageTxt.TextRenderer.Text = statusMessage;
        }

        public override void Dispose()
        {
            // Raised before base.Dispose, and it needs no null check because of the empty default
            // handler.
            Disposing();
            base.Dispose();
        }

        protected override void InitializeComponents()
        {
            #pragma warning disable
            _layoutGroup = _sceneObject.FindById<LinearLayoutGroupNode>("layoutGroup");
            _statusMessageTxt = _layoutGroup.FindById<BitmapTextNode>("statusMessageTxt");
            _userNameTxt = _layoutGroup.FindById<BitmapTextNode>("userNameTxt");
            #pragma warning restore
            
            base.InitializeComponents();
        }
    }
}
