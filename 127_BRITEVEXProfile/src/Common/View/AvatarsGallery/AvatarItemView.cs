/*
 * Shows one avatar as a reusable table cell. It puts a web image node inside the checkbox's
 * picture slot, loads the avatar URL into it, and mirrors the bound model's IsChecked value onto
 * the checkbox. A click raises AvatarSelected with the model's avatar, and the owning view then
 * decides which models become checked. SetData can run many times on one cell as rows are reused,
 * so each call unhooks the previous model before binding the next.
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
using SF.Common.UI.ModelView;
using Monosyne.MVC;
using SF.Common.UI.ModelView.V3;
using Monosyne;
using SF.Common.UI;

namespace BRITEVEX.Profile.Common.View.AvatarsGallery
{
    [SceneResource("BadgeBook/Profile/sceneAvatarsWidget.object", ScreenConstructor.LayoutCentred, SceneVersion.UiV2)]
    public class AvatarItemView : ScrollItemNode, IDataView<AvatarViewItemModel>
    {
        /// <summary>
        /// The new modifier hides a same-named base member, so only subscribers holding this type
        /// receive it. The empty default handler lets it be raised without a null check.
        /// </summary>
        public new event Action<AvatarDto> AvatarSelected = _ => { }; 
        
        public ControlNode _avatarsWidget;
        public CheckBoxNode _avatarObject;
        public ContainerNode _setPic;

        public AvatarItemView(AbstractNode node, IHierarchicContentManager contentManager, WebImageLoader imageLoader)
            : base(node, contentManager)
        {
            // _sceneObject, _setPic and _avatarObject must already be assigned when this body
            // runs, because they are used here right after the base constructor.
            _avatarNode = new WebImageNode(_sceneObject.Game, imageLoader, true);
            _setPic.AddChild(_avatarNode);
            _avatarObject.Clicked += OnClicked;
        }

        private readonly WebImageNode _avatarNode;
        private AvatarViewItemModel _model;

        /// <summary>
        /// The cell's size is the scene object's bounding rectangle. ProfileView reads it from a
        /// throwaway cell to set the table's row height and column width.
        /// </summary>
        public override Size ItemSize => _sceneObject.BoundingRect.Size();

        public void SetData(AvatarViewItemModel model, int tag)
        {
            // Removes the handler from the previous model first. Otherwise that model's later
            // changes would still flip this reused cell's checkbox.
            if (_model != null)
            {
                _model.IsChecked.ValueChanged -= OnCheckedChanged;
            }

            _model = model;
            _avatarNode.Url = _model.Avatar.Url;
            _model.IsChecked.ValueChanged += OnCheckedChanged;

            // Applies the current value at once, because the ValueChanged subscription only
            // reports later changes.
            _avatarObject.Checked = _model.IsChecked.Value;
        }

        private void OnClicked()
        {
            // Only reports the avatar. The checked state reaches the checkbox through the model's
            // IsChecked after the owner updates all models.
            AvatarSelected(_model.Avatar);
        }

        private void OnCheckedChanged(bool value)
        {
            _avatarObject.Checked = value;
        }

        public override void Dispose()
        {
            // Unhooks from both the model and the checkbox before base disposal, so neither can
            // call into a disposed cell.
            if (_model != null)
            {
                _model.IsChecked.ValueChanged -= OnCheckedChanged;
            }

            _avatarObject.Clicked -= OnClicked;
            base.Dispose();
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
            // Each lookup searches inside the node found just before it, so the scene file must
            // keep this nesting.
            _avatarObject = _avatarsWidget.FindById<CheckBoxNode>("avatarObject");
            _setPic = _avatarObject.FindById<ContainerNode>("setPic");

            // Call base method to assosiate with SceneManager
            base.InitializeComponents();

        }

     }
}
