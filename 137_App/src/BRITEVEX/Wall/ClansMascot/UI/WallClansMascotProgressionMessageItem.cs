// The wall's post of the clan's challenge progression towards the mascot: title, subtitle and the points gained.
using Monosyne;
using Monosyne.Content;
using Monosyne.Scene.V3;
using SF.Common.UI;
using SF.Common.UI.ModelView.V3;

namespace BRITEVEX.Wall.ClansMascot.UI
{
    /// <summary>
    /// The scene at this path must hold nodes with the ids "titleTxt", "subTitleTxt" and
    /// "amountTxt", which InitializeComponents looks up.
    /// </summary>
    [SceneResource("Wall/MainVer2/sceneClansMascotProgressionItem.object", ScreenConstructor.ResourceName, ScreenVersion.Unknown)]
    public class WallClansMascotProgressionMessageItem : ScrollItemNode, IWallClansMascotProgressionMessageItem
    {
        /// <summary>
        /// Set by InitializeComponents; each stays null when the scene has no node with its id.
        /// </summary>
        public BitmapTextNode _titleTxt;
        public BitmapTextNode _subTitleTxt;
        public BitmapTextNode _amountTxt;

        public WallClansMascotProgressionMessageItem(AbstractNode node, IHierarchicContentManager contentManager) : base(node, contentManager)
        {
        }

        /// <summary>
        /// The three setters share SetText, so each ignores a node the scene does not have.
        /// </summary>
        public void SetTitleText(string text) => SetText(_titleTxt, text);

        public void SetSubTitleText(string text) => SetText(_subTitleTxt, text);

        /// <summary>
        /// Takes the amount already formatted as text.
        /// </summary>
        public void SetProgressionAmountText(string text) => SetText(_amountTxt, text);

        public Size ViewItemSize => ItemSize;

        /// <summary>
        /// The null check lets one missing node leave its text empty without breaking the other two
        /// setters.
        /// </summary>
        private static void SetText(BitmapTextNode node, string text)
        {
            if (node != null)
                node.TextRenderer.Text = text;
        }

        protected override void InitializeComponents()
        {
            // The lookups run before base.InitializeComponents, so the fields are assigned by the
            // time it returns.
            _titleTxt = _sceneObject.FindById<BitmapTextNode>("titleTxt");
            _subTitleTxt = _sceneObject.FindById<BitmapTextNode>("subTitleTxt");
            _amountTxt = _sceneObject.FindById<BitmapTextNode>("amountTxt");
            base.InitializeComponents();
        }
    }
}
