/*
 * Shows a popup that displays one web image inside its content holder and closes through its close
 * button. The constructor creates a cached web image node, adds it to the content holder and
 * registers the close button. UpdateImage starts an asynchronous load of a URL into that node.
 * Dispose releases the image node before the base popup.
 */
using JetBrains.Annotations;
using Monosyne;
using Monosyne.Scene.V3;
using JsonObjects;
using Monosyne.Content;
using Monosyne.Ext;
using Monosyne.Scene.V3.Widgets;
using SF.Common.Data;
using SF.Common.Network;
using SF.Common.UI;
using SF.Common.UI.Controls.V3.WebImageCachedNode;
using SF.Common.Utils;
using BRITEVEX.Shared.Models;

namespace BRITEVEX.Snakes.Shield.View
{
    /// <summary>
    /// Shield info popup.
    /// </summary>
    [SceneResource("SnlGame/Popups/ShieldInfo/sceneSnlShieldInfo@.object", ScreenConstructor.MainScreen)]
    public class SnakeShieldInfoPopup : PopupV3<Unit>
    {
        #region private View members
        private readonly WebImageCachedNode ImageObject;

        public WidgetNode _contentHolder;
        public ButtonNode _closeBtn;

        #endregion

        public SnakeShieldInfoPopup(
            [NotNull] ContainerNode node,
            [NotNull] IHierarchicContentManager contentManager,
            WebImageLoader webImageLoader)
            : base(node, contentManager)
        {
            // The constructor body reads _contentHolder and _closeBtn, so InitializeComponents
            // must already have assigned them before this body runs.
            ImageObject = new WebImageCachedNode(_contentHolder.Game, webImageLoader, true);

            _contentHolder.AddChild(ImageObject);

            HandleCloseButton(_closeBtn);
        }

        public void UpdateImage(string url)
        {
            // The load is started and not awaited, so the method returns before the image arrives.
            ImageObject.LoadAsync(url, "SnakeShieldInfoPopup");
        }

        protected override void Dispose(bool disposing)
        {
            // The null-conditional covers the case where construction failed before ImageObject
            // was assigned.
            ImageObject?.Dispose();

            base.Dispose(disposing);
        }

        public void CloseBtn_Up()
        {
            _closeBtn.PostStateMachineEvent("up");
        }

        protected override void InitializeComponents()
        {
            // Initialize
            this._contentHolder = _sceneObject.FindById<WidgetNode>("contentHolder");
            this._closeBtn = _sceneObject.FindById<ButtonNode>("closeBtn");

            base.InitializeComponents();
        } //InitializeComponents
    };
}
