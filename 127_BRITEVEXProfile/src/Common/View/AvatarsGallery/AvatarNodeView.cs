/*
 * Shows a single avatar as a standalone control rather than a table cell. ProfileView uses it for
 * the Facebook avatar. It places a web image node in the checkbox's picture slot and keeps the
 * checkbox in step with the model's IsChecked value. A click on an unchecked box only checks it. A
 * click on a box that is already checked raises AvatarSelected. SetAvatar can be called again with
 * another model, and it unsubscribes the old one first.
 */
using ContentSystem.Scenes;
using Monosyne.Content;
using Monosyne.Ext;
using Monosyne.Ext.Utils;
using Monosyne.Renderers;
using Monosyne.Scene.V3;
using SF.Common.Network;
using SF.Common.UI.Controls.V3;
using Monosyne.Renderers.MultiLineRenderers;
using Monosyne.Scene.V3.Widgets;
using SF.Common.UI.Controls;
using Monosyne.Components;
using BRITEVEX.Profile.AvatarsGallery.View;
using System;
using SF.Common.UI.Button.View;
using SF.Common.UI.ButtonButtonCommon;
using SF.Common.UI.SceneResource;
using SF.Common.UI.V3;
using BRITEVEX.Profile.Common.View.ColorButtonVariants;
using BRITEVEX.Profile.AvatarsGallery.Model;
using SF.Common.UI;
using SF.Common.UI.ModelView;

namespace BRITEVEX.Profile.Common.View.AvatarsGallery
{
    [SceneResource("BadgeBook/Profile/sceneAvatarsWidget.object", ScreenConstructor.LayoutCentred, SceneVersion.UiV2)]
    public class AvatarNodeView : UIControlV3
    {
        public event Action<AvatarDto> AvatarSelected = _ => { }; 
        
        public ControlNode _avatarsWidget;
        public CheckBoxNode _avatarObject;
        public ContainerNode _setPic;

        public AvatarNodeView(ContainerNode rootNode, IHierarchicContentManager contentManager, WebImageLoader imageLoader)
            : base(rootNode, contentManager)
        {
            _avatarNode = new WebImageNode(_sceneObject.Game, imageLoader, true);
            _setPic.AddChild(_avatarNode);
            _avatarObject.Clicked += OnClicked;
        }

        public void SetAvatar(AvatarViewItemModel avatarModel)
        {
            // Unhooks the previous model so its later IsChecked changes no longer reach this
            // checkbox.
            if (_model != null)
            {
                _model.IsChecked.ValueChanged -= OnCheckedChanged;
            }

            _model = avatarModel;
            _avatarNode.Url = avatarModel.Avatar.Url;
            // The checkbox is set before subscribing, so this initial write does not come through
            // OnCheckedChanged.
            _avatarObject.Checked = avatarModel.IsChecked.Value;
            _model.IsChecked.ValueChanged += OnCheckedChanged;
        }

        private readonly WebImageNode _avatarNode;
        private AvatarViewItemModel _model;
        
        private void OnClicked()
        {
            // Reads the checkbox state as it stands when Clicked fires. For example, if the model
            // was checked by SetAvatar, the first click raises the selection. If it was unchecked,
            // the first click only checks the box without notifying anyone, and a later click then
            // raises it.
            if (_avatarObject.Checked)
            {
                AvatarSelected(_model.Avatar);
            }
            else
            {
                _avatarObject.Checked = true;
            }
        }

        private void OnCheckedChanged(bool value)
        {
            _avatarObject.Checked = value;
        }

        protected override void Dispose(bool disposing)
        {
            // Mirrors AvatarItemView's cleanup: it unsubscribes from both the model and the
            // checkbox before the base Dispose(bool) runs.
            if (_model != null)
            {
                _model.IsChecked.ValueChanged -= OnCheckedChanged;
            }

            _avatarObject.Clicked -= OnClicked;
            base.Dispose(disposing);
        }

        #region AvatarObject
        public void AvatarObject_Up()
        {
            _avatarObject.PostStateMachineEvent("up");
        }
        #endregion
        
        protected override void InitializeComponents()
        {
            // Initialize child scene objects
            
            _avatarsWidget = _sceneObject.FindById<ControlNode>("avatarsWidget");
            // The lookups follow the nesting avatarsWidget, then avatarObject, then setPic. The
            // scene file must keep that hierarchy or the lookups come back without the nodes.
            _avatarObject = _avatarsWidget.FindById<CheckBoxNode>("avatarObject");
            _setPic = _avatarObject.FindById<ContainerNode>("setPic");

            // Call base method to assosiate with SceneManager
            base.InitializeComponents();

        }

     }
}
