// The wall's post that the clan mascot received an item: its text, the item's name and the holder of the item's picture.
using Monosyne;
using Monosyne.Content;
using Monosyne.Scene.V3;
using SF.Common.UI;
using SF.Common.UI.ModelView.V3;

namespace BRITEVEX.Wall.ClansMascot.UI
{
    /// <summary>
    /// The scene at this path must hold nodes with the ids "messageTxt", "itemNameTxt" and
    /// "itemHolder", which InitializeComponents looks up.
    /// </summary>
    [SceneResource("Wall/MainVer2/sceneClansMascotItem.object", ScreenConstructor.ResourceName, ScreenVersion.Unknown)]
    public class WallClansMascotMessageItem : ScrollItemNode, IWallClansMascotMessageItem
    {
        /// <summary>
        /// Set by InitializeComponents; each stays null when the scene has no node with its id.
        /// </summary>
        public BitmapTextNode _messageTxt;
        public BitmapTextNode _itemNameTxt;
        public ControlNode _itemHolder;

        public WallClansMascotMessageItem(AbstractNode node, IHierarchicContentManager contentManager) : base(node, contentManager)
        {
        }

        public void SetText(string text)
        {
            // A missing text node is skipped silently, so a scene without it shows no text instead
            // of throwing.
            if (_messageTxt != null)
                _messageTxt.TextRenderer.Text = text;
        }

        /// <summary>
        /// Null when the scene has no "itemHolder" node.
        /// </summary>
        public ControlNode GetMascotItemHolder => _itemHolder;

        public void SetMascotItemNameText(string text)
        {
            if (_itemNameTxt != null)
                _itemNameTxt.TextRenderer.Text = text;
        }

        /// <summary>
        /// Exposes the base item's ItemSize through the item interface.
        /// </summary>
        public Size ViewItemSize => ItemSize;

        protected override void InitializeComponents()
        {
            // The lookups run before base.InitializeComponents, so the fields are assigned by the
            // time it returns.
            _messageTxt = _sceneObject.FindById<BitmapTextNode>("messageTxt");
            _itemNameTxt = _sceneObject.FindById<BitmapTextNode>("itemNameTxt");
            _itemHolder = _sceneObject.FindById<ControlNode>("itemHolder");
            base.InitializeComponents();
        }
    }
}
