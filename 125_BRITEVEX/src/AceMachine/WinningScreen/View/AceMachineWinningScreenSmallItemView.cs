/*
 * Shows one small winning-screen item, an image and an amount text, in a scene loaded from the
 * attributed resource and driven by a state machine on the smallItemStates node. It follows the
 * same order as the large item: InitializeComponents resolves nodes, the constructor adds a sprite
 * node, and OnInitialize turns the OpenAnimDelay event into OnOpenAnimationPlayed. Here the
 * placeholder is a RenderStatesNode, not a plain container.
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
    [SceneResource("AceMachine/Popups/WinningScreen/sceneSmallItem.object", ScreenConstructor.Basic, SceneVersion.V3)]
    public class AceMachineWinningScreenSmallItemView : UIControlV3, ILayoutElementHolder, IWinningScreenItem
    {
        /// <summary>
        /// Resolved by InitializeComponents from scene ids; the casing of each id (for example
        /// smallItemStates) must match the scene file exactly.
        /// </summary>
        public BoundsLayoutElementNode _smallItem;
        public ControlNode _smallItemStates;
        public BitmapTextNode _smallWinningAmount;
        public RenderStatesNode _smallItemPlaceholder;
        private readonly SpriteFrameSheetReferenceNode _imageNode;

        /// <summary>
        /// The empty default handler lets OpenAnimationPlayed raise the event with no subscribers.
        /// </summary>
        public event Action<IWinningScreenItem> OnOpenAnimationPlayed = a => { };

        /// <summary>
        /// Needs _smallItemPlaceholder resolved before this body runs, since the new image node is
        /// added to it.
        /// </summary>
        public AceMachineWinningScreenSmallItemView(ContainerNode rootNode, IHierarchicContentManager contentManager) : base(rootNode, contentManager)
        {
            _imageNode = new SpriteFrameSheetReferenceNode(_sceneObject.Game);
            _smallItemPlaceholder.AddChild(_imageNode);
        }

        protected override void OnInitialize()
        {
            // The named filter reacts only to OpenAnimDelay and reports this view to listeners.
            _smallItemStates.EventFilters.Add(new EventFilterByEventName("OpenAnimDelay", OpenAnimationPlayed));
            base.OnInitialize();
        }

        private void OpenAnimationPlayed()
        {
            OnOpenAnimationPlayed(this);
        }

        public ILayoutElement LayoutElementInterface => _smallItem.LayoutElementInterface;
        
        /// <summary>
        /// Completion is not signalled on return but when the state machine later emits
        /// OpenAnimDelay.
        /// </summary>
        public void PlayOpenAnimation()
        {
            SmallItemStates_OpenAnim();
        }

        public void SetText(string text)
        {
            _smallWinningAmount.TextRenderer.Text = text;
        }

        public void SetImage(Monosyne.Sprite.SpriteFrameSheet sprite)
        {
            _imageNode.SetSpriteFrameSheet(sprite);
        }

        public void SmallItemStates_Default()
        {
            _smallItemStates.PostStateMachineEvent("default");
        }

        public void SmallItemStates_OpenAnim()
        {
            _smallItemStates.PostStateMachineEvent("openAnim");
        }

        protected override void InitializeComponents()
        {
            // Each lookup searches under the previous result, so smallItem, then smallItemStates,
            // must be found before the nodes inside them.
            _smallItem = _sceneObject.FindById<BoundsLayoutElementNode>("smallItem");
            _smallItemStates = _smallItem.FindById<ControlNode>("smallItemStates");
            _smallWinningAmount = _smallItemStates.FindById<BitmapTextNode>("smallWinningAmount");
            _smallItemPlaceholder = _smallItemStates.FindById<RenderStatesNode>("smallItemPlaceholder");

            base.InitializeComponents();
        }
    }
}
