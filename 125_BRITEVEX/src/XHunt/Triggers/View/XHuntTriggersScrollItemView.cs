/*
 * Renders one trigger cell of the scroll from a TriggerViewData. The constructor adds sprite
 * reference nodes for the background and the collected icon under scene nodes that
 * InitializeComponents looks up. SetData fills those nodes and the step label, then drives two
 * state machines. The description state shows either plain text or a web image loaded from a URL.
 * The indication state shows either the inner-circle or the default look.
 */
using ContentSystem.Scenes;
using SF.Common.Network;
using SF.Common.UI;
using SF.Common.UI.Controls.V3;
using SF.Common.UI.ModelView;
using SF.Common.UI.ModelView.V3;
using SF.Common.UI.SceneContent;
using SF.Common.UI.UIUtils.Replacement;
using SF.Common.View;
using SF.Common.View.Extensions;
using SF.Common.View.Sprite;
using BRITEVEX.XHunt.Triggers.View.Data;
using Linq.Extras;
using Monosyne.Content;
using Monosyne.Ext;
using Monosyne.Scene.V3;

namespace BRITEVEX.XHunt.Triggers.View
{
    [SceneResource("XHunt/Arena/Triggers/sceneItem.object", ScreenConstructor.init, SceneVersion.v1)]
    public class XHuntTriggersScrollItemView : ScrollItemNode, IDataView<TriggerViewData>
    {
        private readonly IWebImageLoader _webImageLoader;
        /// <summary>
        /// Created once in the constructor and reused by every SetData call. Only the sprite sheet
        /// changes.
        /// </summary>
        private readonly SpriteFrameSheetReferenceNode _bgReferenceNode;
        private readonly SpriteFrameSheetReferenceNode _iconReferenceNode;

        public ControlNode _scroltDotSmallItem;
        public ControlNode _itemBg;
        public ControlNode _dotHolder;
        public ControlNode _descriptionStates;
        public BitmapTextNode _dotTxt;
        public ControlNode _indication;
        public MultilineBitmapTextNode _descriptionText;
        public ContainerNode _descriptionImage;
        
        /// <summary>
        /// The body uses _itemBg and _dotHolder, which are assigned only in InitializeComponents,
        /// so that lookup must already have run during base construction.
        /// </summary>
        public XHuntTriggersScrollItemView(AbstractNode node, IHierarchicContentManager contentManager, IWebImageLoader webImageLoader) : base(node, contentManager)
        {
            _webImageLoader = webImageLoader;
            
            _bgReferenceNode = new SpriteFrameSheetReferenceNode(_sceneObject.Game);
            _itemBg.AddChild(_bgReferenceNode);
            
            _iconReferenceNode = new SpriteFrameSheetReferenceNode(_sceneObject.Game);
            _dotHolder.AddChild(_iconReferenceNode);
        }
        
        /// <summary>
        /// Overwrites the sprites, the step text, the description and the indication on every call,
        /// so a view reused for another item keeps nothing from the previous one.
        /// </summary>
        public void SetData(TriggerViewData model, int tag)
        {
            _bgReferenceNode.SetSpriteFrameSheet(model.TriggerBgImage);
            _iconReferenceNode.SetSpriteFrameSheet(model.TriggerCollectedIconImage);
            // Steps 2 gives "+2". Steps 0 or negative clears the label.
            _dotTxt.TextRenderer.Text = model.Steps > 0 ? $"+{model.Steps}" : string.Empty;

            SetDescription(model.Description, model.DescriptionUrl);
            SetIndication(model);
        }

        private void SetIndication(TriggerViewData model)
        {
            if (model.HasInnerCircle)
                Indication_InnerCircleIndication();
            else
                Indication_DefaultIndication();
        }

        private void SetDescription(string descText, string descUrl)
        {
            // A null or empty URL selects the text state and sets the text. Otherwise the image
            // state is shown.
            if (descUrl.IsNullOrEmpty())
            {
                DescriptionStates_Text();
                _descriptionText.TextRenderer.Text = descText;
                return;
            }

            DescriptionStates_Image();
            // Clears any earlier web image first, so a reused view never holds two images at once.
            _descriptionImage.RemoveAllChildren();
            // Uses the loader passed to the constructor. The image loads from descUrl after it is
            // assigned.
            var webImage = new WebImageNode(_sceneObject.Game, _webImageLoader);
            webImage.Url = descUrl;
            _descriptionImage.AddChild(webImage);
        }
        
        /// <summary>
        /// The event strings in these methods must match the state names defined in the scene's
        /// state machines.
        /// </summary>
        public void DescriptionStates_Text()
        {
            _descriptionStates.PostStateMachineEvent("text");
        }
        
        public void DescriptionStates_Image()
        {
            _descriptionStates.PostStateMachineEvent("image");
        }
        
        public void Indication_DefaultIndication()
        {
            _indication.PostStateMachineEvent("defaultIndication");
        }
        
        public void Indication_NewIndication()
        {
            _indication.PostStateMachineEvent("newIndication");
        }
        
        public void Indication_InnerCircleIndication()
        {
            _indication.PostStateMachineEvent("innerCircleIndication");
        }

        /// <summary>
        /// Looks up the named scene nodes. _descriptionText and _descriptionImage are searched
        /// under _descriptionStates, so that node is found first. The base call comes last.
        /// </summary>
        protected override void InitializeComponents()
        {
            _scroltDotSmallItem = _sceneObject.FindById<ControlNode>("ScroltDotSmallItem");
            _itemBg = _scroltDotSmallItem.FindById<ControlNode>("itemBg");
            _dotHolder = _scroltDotSmallItem.FindById<ControlNode>("dotHolder");
            _descriptionStates = _scroltDotSmallItem.FindById<ControlNode>("descriptionStates");
            _dotTxt = _scroltDotSmallItem.FindById<BitmapTextNode>("dotTxt");
            _indication = _scroltDotSmallItem.FindById<ControlNode>("indication");
            _descriptionText = _descriptionStates.FindById<MultilineBitmapTextNode>("descriptionText");
            _descriptionImage = _descriptionStates.FindById<ContainerNode>("descriptionImage");
            base.InitializeComponents();
        }
    }
}
