/*
 * Drives one card slot of the shiny album scene. It binds to nodes found by id in the scene
 * resource, hosts a supplied card view inside a placeholder, and raises CardClicked with the card
 * id when the icon button is pressed. Animations are started by posting named events to the
 * placeholder's state machine, either as awaitable tasks or without a result. Clicks report
 * nothing until SetData is called, and Dispose removes the click subscription and detaches the
 * hosted card views.
 */
using System;
using System.Threading.Tasks;
using ContentSystem.Scenes;
using Monosyne;
using Monosyne.Components;
using Monosyne.Content;
using Monosyne.Ext;
using Monosyne.Layouts;
using Monosyne.Renderers;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Layout;
using Monosyne.Scene.V3.Widgets;
using SF.Common.UI;

namespace BRITEVEX.ShinyChallenge.Common.View.CardItemView
{
    [SceneResource(
        "EvteriaCardsVer2/Album/SetContainerShiny/sceneSCSetContainerShinyItem.object",
        ScreenConstructor.ViaContentManagerAndWithCustomRootNode,
        SceneVersion.V3
    )]
    public class ShinyChallengeCardItemView : UIControlV3, ILayoutElementHolder
    {
        /// <summary>
        /// Starts with a no-op handler so the event can be raised without a null check.
        /// </summary>
        public event Action<int> CardClicked = _ => { };

        private ShinyChallengeCardViewData _data;

        public BoundsLayoutElementNode _cardItem;
        public ControlNode _cardPH;
        public ContainerNode _placeHolder;
        public ButtonNode _cardIconBtn;
        public BitmapTextNode _num;

        public ShinyChallengeCardItemView(ContainerNode rootNode, IHierarchicContentManager contentManager)
        : base(rootNode, contentManager) {
            // The body reads _cardItem and _cardIconBtn, so InitializeComponents must already have
            // filled them during base construction; otherwise a NullReferenceException is thrown.
            BoundingRect = _cardItem.BoundingRect;
            _cardIconBtn.Clicked += OnCardClicked;
        }

        public ILayoutElement LayoutElementInterface => _cardItem.LayoutElementInterface;
        public Vector2D LayoutPosition => _cardItem.TransformModel.Position;

        /// <summary>
        /// Each call adds another child to the placeholder without removing earlier ones, and
        /// replaces the data used for clicks.
        /// </summary>
        public void SetData(ShinyChallengeCardViewData data) {
            _data = data;
            AbstractNode cardView = data.CardView.RootNode;
            _placeHolder.AddChild(cardView);
        }

        public Task ShowNewCardAppearanceAnimation(string extraCardReward) {
            // The number text is set before addCard is posted, so it is in place when that state
            // transition starts.
            _num.TextLineRenderer.Text = extraCardReward;
            return _cardPH.PostStateMachineEventAsync("addCard");
        }

        public Task ShowCardAppearanceAnimation() {
            return _cardPH.PostStateMachineEventAsync("fadeIn");
        }

        public Task ShowEmptyCardHolderAnimation() {
            return _cardPH.PostStateMachineEventAsync("fadeInEmpty");
        }

        protected override void Dispose(bool disposing) {
            if (disposing) {
                _cardIconBtn.Clicked -= OnCardClicked;
                // Detaches every card view that SetData added to the placeholder.
                _placeHolder.RemoveAllChildren(ComponentRemoveMode.DetachFromParent);
            }
            base.Dispose(disposing);
        }

        private void OnCardClicked() {
            // Clicks before SetData are ignored rather than reporting a card id.
            if (_data == null)
            {
                return;
            }
            int cardId = _data.CardId;
            CardClicked(cardId);
        }

        /// <summary>
        /// Each of these methods posts its named event to the placeholder or button state machine
        /// and returns nothing to await, unlike the Task-returning animation methods.
        /// </summary>
        public void CardPH_Off()
        {
            _cardPH.PostStateMachineEvent("off");
        }

        public void CardPH_FadeIn()
        {
            _cardPH.PostStateMachineEvent("fadeIn");
        }

        public void CardPH_Regular()
        {
            _cardPH.PostStateMachineEvent("regular");
        }

        public void CardPH_AddCard()
        {
            _cardPH.PostStateMachineEvent("addCard");
        }

        public void CardPH_FadeInEmpty()
        {
            _cardPH.PostStateMachineEvent("fadeInEmpty");
        }

        public void CardPH_RegularEmpty()
        {
            _cardPH.PostStateMachineEvent("regularEmpty");
        }

        public void CardIconBtn_NoSoundHover()
        {
            _cardIconBtn.PostStateMachineEvent("noSoundHover");
        }

        public void CardIconBtn_YesSoundHover()
        {
            _cardIconBtn.PostStateMachineEvent("yesSoundHover");
        }

        public void CardIconBtn_Up()
        {
            _cardIconBtn.PostStateMachineEvent("up");
        }

        protected override void InitializeComponents()
        {
            // Nodes are resolved by id from the top down: CardItem from the scene object, then
            // cardPH inside it, then the placeholder, icon button and number text inside cardPH.
            // These ids must match the scene file.
            _cardItem = _sceneObject.FindById<BoundsLayoutElementNode>("CardItem");
            _cardPH = _cardItem.FindById<ControlNode>("cardPH");
            _placeHolder = _cardPH.FindById<ContainerNode>("placeHolder");
            _cardIconBtn = _cardPH.FindById<ButtonNode>("CardIconBtn");
            _num = _cardPH.FindById<BitmapTextNode>("num");
            base.InitializeComponents();
        }
    }
}
