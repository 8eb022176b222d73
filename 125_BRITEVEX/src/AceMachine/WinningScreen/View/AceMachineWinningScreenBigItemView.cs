/*
 * Shows one large winning-screen item, an image and an amount text, in a scene loaded from the
 * attributed resource and driven by a state machine on the BigItemStates node.
 * InitializeComponents looks up the named nodes. The constructor then adds a sprite node to the
 * placeholder. OnInitialize hooks the state machine's OpenAnimDelay event, so a caller of
 * PlayOpenAnimation hears back through OnOpenAnimationPlayed.
 */
using System;
using ContentSystem.Scenes;
using Monosyne.Components;
using Monosyne.Content;
using Monosyne.Events.Filters;
using Monosyne.Ext;
using Monosyne.Layouts;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Layout;
using SF.Common;
using SF.Common.UI;
using SF.Common.View.Sprite;
using BRITEVEX.AceMachine.Common.View;

namespace BRITEVEX.AceMachine.WinningScreen.View
{
    [SceneResource("AceMachine/Popups/WinningScreen/sceneBigItem.object", ScreenConstructor.Basic, SceneVersion.V3)]
    public class AceMachineWinningScreenBigItemView : UIControlV3, ILayoutElementHolder, IWinningScreenItem
    {
        /// <summary>
        /// Filled by InitializeComponents from scene ids, each looked up beneath its parent node,
        /// so these ids must match the scene file.
        /// </summary>
        public BoundsLayoutElementNode _bigItem;
        public ControlNode _bigItemStates;
        public ContainerNode _bigItemPlaceholder;
        public BitmapTextNode _winningAmount;

        private readonly SpriteFrameSheetReferenceNode _imageNode;

        /// <summary>
        /// Starts with an empty handler, so raising it needs no null check when nobody has
        /// subscribed.
        /// </summary>
        public event Action<IWinningScreenItem> OnOpenAnimationPlayed  = a=> {};

        /// <summary>
        /// _bigItemPlaceholder must already be resolved when this body runs, because the image node
        /// is attached to it here.
        /// </summary>
        public AceMachineWinningScreenBigItemView(ContainerNode rootNode, IHierarchicContentManager contentManager) : base(rootNode, contentManager)
        {
            _imageNode = new SpriteFrameSheetReferenceNode(_sceneObject.Game);
            _bigItemPlaceholder.AddChild(_imageNode);
        }

        protected override void OnInitialize()
        {
            // Raises OnOpenAnimationPlayed whenever the state machine emits an event named
            // OpenAnimDelay.
            _bigItemStates.EventFilters.Add(new EventFilterByEventName("OpenAnimDelay", OpenAnimationPlayed));
            base.OnInitialize();
        }

        private void OpenAnimationPlayed()
        {
            OnOpenAnimationPlayed(this);
        }

        public ILayoutElement LayoutElementInterface => _bigItem.LayoutElementInterface;

        public void SetText(string text)
        {
            _winningAmount.TextRenderer.Text = text;
        }

        public void SetImage(Monosyne.Sprite.SpriteFrameSheet sprite)
        {
            _imageNode.SetSpriteFrameSheet(sprite);
        }

        public void BigItemStates_Default()
        {
            _bigItemStates.PostStateMachineEvent("default");
        }
        
        /// <summary>
        /// Returns right after posting openAnim; completion is reported later through
        /// OnOpenAnimationPlayed.
        /// </summary>
        public void PlayOpenAnimation()
        {
            BigItemStates_OpenAnim();
        }

        public void BigItemStates_OpenAnim()
        {
            _bigItemStates.PostStateMachineEvent("openAnim");
        }

        protected override void InitializeComponents()
        {
            // Order matters: each lookup searches inside the node found on the line before, so
            // bigItem must be resolved first.
            _bigItem = _sceneObject.FindById<BoundsLayoutElementNode>("bigItem");
            _bigItemStates = _bigItem.FindById<ControlNode>("BigItemStates");
            _bigItemPlaceholder = _bigItemStates.FindById<ContainerNode>("bigItemPlaceholder");
            _winningAmount = _bigItemStates.FindById<BitmapTextNode>("winningAmount");

            base.InitializeComponents();
        }
    }
}
