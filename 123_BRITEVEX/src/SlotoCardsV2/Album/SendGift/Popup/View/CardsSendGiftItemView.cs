/*
 * A scroll-table cell that shows one card in the send-gift grid in a selected or deselected state.
 * SetData rebuilds the inner card view for each data item it is bound to and then applies the
 * stored selection. Select and Deselect write the flag back to the data object and post
 * state-machine events. A button press is forwarded through Clicked with the cell itself, so the
 * owner can tell which cell was hit.
 */
using System;
using ContentSystem.Scenes;
using JetBrains.Annotations;
using Monosyne.Components;
using Monosyne.Content;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Monosyne.Utils;
using SF.Common.UI;
using SF.Common.UI.ModelView.V3;
using SF.Common.UI.ModelView;
using BRITEVEX.SlotoCardsV2.Album.Card.Common.Factory;
using BRITEVEX.SlotoCardsV2.Album.Card.Common.View;
using BRITEVEX.SlotoCardsV2.Album.SendGift.Popup.View.ViewData;
using Monosyne.Ext;

namespace BRITEVEX.SlotoCardsV2.Album.SendGift.Popup.View
{
    [SceneResource("SlotoCardsVer2/CardSmallShadow/sceneSCSmallCardShadow.object", ScreenConstructor.Local)]
    public class CardsSendGiftItemView : ScrollItemNode, IDataView<CardsSendGiftViewData>

    {
        private readonly ICardsViewFactory _cardsViewFactory;

        /// <summary>
        /// Starts with an empty handler, so raising it needs no null check.
        /// </summary>
        public event Action<CardsSendGiftItemView> Clicked = a => { };

        public CardsSendGiftViewData Data { get; private set; }

        private IIndicatedCardView _cardView;

        public ControlNode _cardState;

        public ContainerNode _cardHolder;

        public ButtonNode _btn_Point;

        public CardsSendGiftItemView(ContainerNode rootNode, IHierarchicContentManager contentManager, ICardsViewFactory cardsViewFactory) : base(rootNode, contentManager)
        {
            _cardsViewFactory = cardsViewFactory;

            // Relies on _btn_Point already being found by InitializeComponents; subscribing to a
            // null node here would throw.
            Subscribe();
        }

        public void SetData(CardsSendGiftViewData data, int tag)

        {
            // Cells are reused for different data, so the previous card view tree is cleared
            // before a new one is created.
            _cardHolder.RemoveAllChildren(ComponentRemoveMode.ClearTree);

            Data = data;

            _cardView = _cardsViewFactory.CreateIndicatedCardView(data.CardViewData.CardViewData.CardType, CardViewType.Small, CardViewVersion.New);
            _cardHolder.AddChild(_cardView.Node);
            _cardView.SetData(data.CardViewData);

            // The cell takes its size from the created card view, so the table lays it out at that
            // card's size.
            ItemSize = _cardView.ItemSize;

            // Re-applies the flag stored on the data, so a reused cell shows the selection kept
            // there.
            if (data.Selected)
            {
                Select();
            }
            else
            {
                Deselect();
            }
        }

        public override void Dispose()

        {
            _cardHolder.RemoveAllChildren();

            Unsubscribe();

            base.Dispose();
        }

        public void Select()
        {
            // Writes to the shared data object, so the state comes back when a cell is later bound
            // to the same data.
            Data.Selected = true;
            CardState_Selected();
        }

        public void Deselect()
        {
            Data.Selected = false;
            CardState_DeSelected();
        }

        private void Subscribe()
        {
            _btn_Point.Clicked += OnCardBtnClicked;
        }

        private void Unsubscribe()
        {
            _btn_Point.Clicked -= OnCardBtnClicked;
        }

        private void OnCardBtnClicked()
        {
            Clicked(this);
        }

        public void CardState_Selected()
        {
            _cardState.PostStateMachineEvent("Selected");
        }

        public void CardState_DeSelected()
        {
            _cardState.PostStateMachineEvent("deSelected");
        }

        public void Btn_Point_NoSoundHover()
        {
            _btn_Point.PostStateMachineEvent("noSoundHover");
        }
        public void Btn_Point_YesSoundHover()
        {
            _btn_Point.PostStateMachineEvent("yesSoundHover");
        }
        public void Btn_Point_Up()
        {
            _btn_Point.PostStateMachineEvent("up");
        }
                protected override void InitializeComponents()

        {
            // The card holder and the button are looked up under CardState, not under the scene
            // root.
            _cardState = _sceneObject.FindById<ControlNode>("CardState");
_cardHolder = _cardState.FindById<ContainerNode>("CardHolder");
_btn_Point = _cardState.FindById<ButtonNode>("btn_Point");

            base.InitializeComponents();
        }
    }
}
