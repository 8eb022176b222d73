/*
 * Shows one winning-screen item from its scene resource: an amount text and an image, with an open
 * animation. The constructor body dereferences _bigItemPlaceholder, which is assigned only in
 * InitializeComponents, so it relies on the base constructor having run that method first. The
 * constructor adds a sprite frame sheet node into the placeholder, and SetImage later swaps the
 * sheet on it. PlayOpenAnimation switches the state node to "openAnim". When that node emits
 * "OpenAnimDelay", the filter registered in OnInitialize raises OnOpenAnimationPlayed with this
 * item.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Monosyne.Content;
using Monosyne.Ext;
using Monosyne.Layouts;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Layout;
using Monosyne.Sprite;
using SF.Common;
using SF.Common.UI;
using BRITEVEX.AnimationBuilder.Contracts.Builders;
using SF.Common.View.Sprite;
using BRITEVEX.FeatureMachineCommon.Common.View;

namespace BRITEVEX.TrophyMachine.WinningScreen.View
{
    [SceneResource("TrophyMachine/EndPopUp/sceneBigItem.object", ScreenConstructor.NoController)]
    public class TrophyMachineWinningScreenItemView : UIControlV3, ILayoutElementHolder, IWinningScreenItem
    {
        public BoundsLayoutElementNode _bigItem;

        public ControlNode _itemPop;

        public ControlNode _bigItemStates;

        public ContainerNode _bigItemPlaceholder;

        public BitmapTextNode _winningAmount;

        private readonly SpriteFrameSheetReferenceNode _imageNode;

        private WinningScreenAnimationView _animationView;

        public ILayoutElement LayoutElementInterface
        {
            get { return _bigItem.LayoutElementInterface; }
        }


        /// <summary>
        /// Starts with a no-op handler, so raising it needs no null check when nobody has
        /// subscribed.
        /// </summary>
        public event Action<IWinningScreenItem> OnOpenAnimationPlayed = _ => { };

        /// <summary>
        /// Passed to General.Delay inside the series, so the pop sound starts this long after the
        /// state change begins.
        /// </summary>
        private const int SoundPopDelay = 500;

        public TrophyMachineWinningScreenItemView(ContainerNode rootNode, IHierarchicContentManager contentManager)
            : base(rootNode, contentManager)
        {
            _animationView = new WinningScreenAnimationView(_sceneObject);
            _imageNode = new SpriteFrameSheetReferenceNode(_sceneObject.Game);
            _bigItemPlaceholder.AddChild(_imageNode);
        }

        public void SetText(string text)
        {
            _winningAmount.TextRenderer.Text = text;
        }

        public void SetImage(SpriteFrameSheet sprite)
        {
            _imageNode.SetSpriteFrameSheet(sprite);
        }

        public Task PlayOpenAnimation(CancellationToken token)
        {
            // The state change and the series run in parallel. The series waits SoundPopDelay and
            // then plays "ItemPop", so the sound lags the open animation. The task from
            // PlayAnimation ends according to the animation view and the given token.
            IAnimationBuilder builder = _animationView.CreateParallelAnimationBuilder();
            builder
                .State.ChangeState("BigItemStates", "openAnim")
                .Group.Series().General.Delay(SoundPopDelay).Sound.PlaySound("ItemPop").Group.End();

            return _animationView.PlayAnimation(builder.Build(), token);
        }

        protected override void OnInitialize()
        {
            // The filter is added before base.OnInitialize and calls OpenAnimationPlayed whenever
            // the state node emits an event named "OpenAnimDelay".
            _bigItemStates.EventFilters.Add(new EventFilterByEventName("OpenAnimDelay", OpenAnimationPlayed));
            base.OnInitialize();
        }

        private void OpenAnimationPlayed()
        {
            OnOpenAnimationPlayed(this);
        }

         /// <summary>
         /// Each helper posts a named event to the state node: "default" or "openAnim".
         /// </summary>
         public void BigItemStates_Default()        {            _bigItemStates.PostStateMachineEvent("default");        }         public void BigItemStates_OpenAnim()        {            _bigItemStates.PostStateMachineEvent("openAnim");        }

        protected override void InitializeComponents()
        {
            // Each later lookup searches inside a node found by an earlier one, so these lines
            // must keep this order.
            _bigItem = _sceneObject.FindById<BoundsLayoutElementNode>("bigItem");
            _itemPop = _sceneObject.FindById<ControlNode>("ItemPop");
            _bigItemStates = _bigItem.FindById<ControlNode>("BigItemStates");
            _bigItemPlaceholder = _bigItemStates.FindById<ContainerNode>("bigItemPlaceholder");
            _winningAmount = _bigItemStates.FindById<BitmapTextNode>("winningAmount");
            base.InitializeComponents();
        }
    }
}
