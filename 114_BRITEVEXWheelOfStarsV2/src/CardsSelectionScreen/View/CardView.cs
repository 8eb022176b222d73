/*
 * Shows one selectable card: it hosts the card's own visual, marks superstar cards, and offers
 * increase and decrease buttons with a counter and a "+amount" label. SetData binds a card view
 * data object, moves that card's visual into the holder and then raises CardsInitialized. Clicks
 * on either button raise CardsIncreased or CardsDecreased with this view and the currently bound
 * data, leaving the counting to listeners. The visual states are set by posting named events to
 * the scene nodes' state machines.
 */
using System;
using ContentSystem.Scenes;
using Monosyne.Content;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Layout;
using Monosyne.Scene.V3.Widgets;
using SF.Common.UI;
using SF.Common.UI.ModelView.V3;
using SF.Common.View;
using BRITEVEX.WheelOfStarsV2.CardsSelectionScreen.ViewData;
using SF.Common.UI.ModelView;

namespace BRITEVEX.WheelOfStarsV2.CardsSelectionScreen.View
{
    [SceneResource("WheelOfStarsVer2/CardsSelectionScreen/sceneCard.object", ScreenConstructor.V3, SceneVersion.V3)]
    public class CardView : UIControlV3, ICardView
    {
        /// <summary>
        /// Stays null until SetData runs, so button clicks and ChangeAmount before binding work on
        /// a null card.
        /// </summary>
        public ICardViewData CardData { get; private set; }

        public ControlNode _card;
        public ControlNode _superStar;

        public ControlNode _duplicate;

        public ButtonNode _increaseBtn;
        public ButtonNode _decreaseBtn;

        public BitmapTextNode _counter;
        public ColorCorrectionNode _cardItemHolder;
        public BitmapTextNode _sendNumber;

        public event Action<ICardView, ICardViewData> CardsIncreased = delegate(ICardView c, ICardViewData i) { };

        public event Action<ICardView, ICardViewData> CardsDecreased = delegate(ICardView c, ICardViewData i) { };

        public event Action<ICardView, ICardViewData> CardsInitialized = delegate(ICardView c, ICardViewData i) { };

        public CardView(ContainerNode rootNode, IHierarchicContentManager contentManager)
            : base(rootNode, contentManager)
        {
            // The lambdas read CardData when the click happens, not when they are attached, so
            // after a rebind they report the new card. They need the button nodes to be set
            // already when the constructor body runs.
            _increaseBtn.Clicked += () => CardsIncreased(this, CardData);
            _decreaseBtn.Clicked += () => CardsDecreased(this, CardData);
        }

        public void SetActive(bool active)
        {
            Hidden = !active;
        }

        public void SetData(CardViewData data)
        {
            Hidden = false;
            CardData = data;
            
            // The card visual belongs to the bound data and may still sit in another holder from
            // an earlier binding.
            var cardView = data.CardView.RootNode;
            
            ((ContainerNode) cardView.Parent)?.RemoveChild(cardView);
            // Clearing the holder removes the visual of any card bound earlier, so only the
            // current card shows.
            _cardItemHolder.RemoveAllChildren();
            _cardItemHolder.AddChild(cardView);

            _superStar.Visible = data.IsSuperstar;

            // Raised last so that handlers already see the new CardData, the visible holder and
            // the superstar mark.
            CardsInitialized(this, data);
        }

        public void SetIncreaseButtonEnabled(bool enabled)
        {
            // The duplicate node holds the "+amount" label, so that label shows only while adding
            // is allowed.
            _duplicate.Visible = enabled;
            if (!enabled)
            {
                IncreaseBtn_Inactive();
            }
            else
            {
                IncreaseBtn_Up();
            }
        }

        public void SetDecreaseButtonEnabled(bool enabled)
        {
            if (!enabled)
            {
                DecreaseBtn_Inactive();
            }
            else
            {
                DecreaseBtn_Up();
            }
        }

        public void SetCardDisabled()
        {
            Card_Disable();
        }

        public void SetCardEnabled()
        {
            Card_Default();
        }

        /// <summary>
        /// Both texts come from the bound data; for example, Counter 3 and Amount 5 display "3" and
        /// "+5". SetData must have run first.
        /// </summary>
        public void ChangeAmount()
        {
            _counter.TextLineRenderer.Text = CardData.Counter.ToString();
            _sendNumber.TextLineRenderer.Text = $"+{CardData.Amount}";
        }

        /// <summary>
        /// The pumping effect is the card's "select" state.
        /// </summary>
        public void PlayPumpingAnimation()
        {
            Card_Select();
        }

        public void PlaySuperstarAnimation()
        {
            SuperStar_Select();
        }

        public void Card_Default()
        {
            _card.PostStateMachineEvent("default");
        }

        public void Card_Disable()
        {
            _card.PostStateMachineEvent("disable");
        }

        public void Card_Select()
        {
            _card.PostStateMachineEvent("select");
        }

        public void SuperStar_Idle()
        {
            _superStar.PostStateMachineEvent("idle");
        }

        public void SuperStar_Select()
        {
            _superStar.PostStateMachineEvent("select");
        }

        public void IncreaseBtn_Up()
        {
            _increaseBtn.PostStateMachineEvent("up");
        }

        public void IncreaseBtn_Inactive()
        {
            _increaseBtn.PostStateMachineEvent("inactive");
        }

        public void DecreaseBtn_Up()
        {
            _decreaseBtn.PostStateMachineEvent("up");
        }

        public void DecreaseBtn_Inactive()
        {
            _decreaseBtn.PostStateMachineEvent("inactive");
        }

        /// <summary>
        /// _cardItemHolder is looked up under _card and _sendNumber under _duplicate, so those
        /// parents must be found first. The base call comes after every field is set.
        /// </summary>
        protected override void InitializeComponents()
        {
            _card = SceneObject.FindById<ControlNode>("card");
            _superStar = SceneObject.FindById<ControlNode>("superStar");
            
            _duplicate = SceneObject.FindById<ControlNode>("duplicate");
            
            _increaseBtn = SceneObject.FindById<ButtonNode>("increaseBtn");
            _decreaseBtn = SceneObject.FindById<ButtonNode>("decreaseBtn");
            
            _counter = SceneObject.FindById<BitmapTextNode>("counter");
            _cardItemHolder = _card.FindById<ColorCorrectionNode>("CardItemHolder");
            _sendNumber = _duplicate.FindById<BitmapTextNode>("SendNumber");

            base.InitializeComponents();
        }
    }
}
