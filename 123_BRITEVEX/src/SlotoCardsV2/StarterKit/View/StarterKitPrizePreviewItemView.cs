/*
 * Shows one prize card with an image and a count inside a layout group. The card node's layout
 * element is exposed through ILayoutElementHolder, so a group such as PlaceCards can arrange the
 * view, and CardStates_AnimStart plays its entry animation. The image node is created in SetImage,
 * not in the constructor, using the loader passed in.
 */
using ContentSystem.Scenes;
using Monosyne.Content;
using Monosyne.Ext;
using Monosyne.Layouts;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Layout;
using SF.Common.Network;
using SF.Common.Utils.Views;
using SF.Common.UI;
using SF.Common.UI.Controls;
using SF.Common.UI.Controls.V3;
using UIControlV3 = SF.Common.UI.UIControlV3;

namespace BRITEVEX.SlotoCardsV2.StarterKit.View
{
    [SceneResource("SlotoCardsVer2/StarterKit/Cards/sceneCards.object", ScreenConstructor.Classic, SceneVersion.Ver2)]
    public class StarterKitPrizePreviewItemView : UIControlV3, ILayoutElementHolder
    {
	    public BoundsLayoutElementNode _card;
	    public ControlNode _cardStates;
	    public ControlNode _cardItemState;
	    public ContainerNode _cardHolder;

        private WebImageNode _webImageNode;
	    private readonly WebImageLoader _webImageLoader;
	    public ContainerNode _amount;
	    public BitmapTextNode _txt;
	    /// <summary>
	    /// Layout groups work with the card node's element rather than with the view's root.
	    /// </summary>
	    public ILayoutElement LayoutElementInterface => _card.LayoutElementInterface;

        public StarterKitPrizePreviewItemView(ContainerNode rootNode, IHierarchicContentManager contentManager, WebImageLoader webImageLoader) : base(rootNode, contentManager)
        {
            _webImageLoader = webImageLoader;
        }

        public void SetImage(string url)
        {

            // Each call creates and adds a new image node under the card holder; SetCards calls it
            // once per new item.
            _webImageNode = new WebImageNode(_sceneObject.Game, _webImageLoader, true);
            _cardHolder.AddChild(_webImageNode);
            _webImageNode.Url = url;
        }

        public void SetCount(string count)
        {
            // The count arrives as text, so the caller decides how the number is formatted.
            _txt.TextLineRenderer.Text = count;
        }

        public void CardStates_Empty()
        {
            _cardStates.PostStateMachineEvent("empty");
        }

        public void CardStates_AnimStart()
        {
            _cardStates.PostStateMachineEvent("animStart");
        }

        protected override void InitializeComponents()
        {
            _card = _sceneObject.FindById<BoundsLayoutElementNode>("card");
            _cardStates = _card.FindById<ControlNode>("cardStates");
            _cardItemState = _cardStates.FindById<ControlNode>("cardItemState");
            _cardHolder = _cardItemState.FindById<ContainerNode>("cardHolder");
            _amount = _cardItemState.FindById<ContainerNode>("amount");
            _txt = _amount.FindById<BitmapTextNode>("txt");
            base.InitializeComponents();
        }
    }
}
