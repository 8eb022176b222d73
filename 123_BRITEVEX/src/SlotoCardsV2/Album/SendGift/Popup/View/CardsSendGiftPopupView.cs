/*
 * Popup where the player picks cards to send as a gift: a four-column scroll table of card cells
 * separated by spacer rows, five preview slots for picked cards, a send button and a close button.
 * SetData turns the card list into a padded cell list and rebuilds the table. Cell clicks are
 * raised as ItemClicked, and the owner then calls SelectCard, DeselectCard and SetSendEnabled to
 * mirror its choice. LimitTouches adds a touch hook whose cancel hides the tooltip.
 */
using System;
using System.Linq;
using Autofac;
using ContentSystem.Scenes;
using JetBrains.Annotations;
using Monosyne;
using Monosyne.Content;
using Monosyne.Ext;
using Monosyne.MVC;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Monosyne.Utils;
using SF.Common.UI;
using SF.Common.UI.ModelView;
using SF.Common.UI.ModelView.V3;
using SF.Common.View;
using BRITEVEX.CommonViews.Items;
using BRITEVEX.CommonViews.Scroll;
using BRITEVEX.SlotoCardsV2.Album.Card.Common.View;
using BRITEVEX.SlotoCardsV2.Album.SendGift.Popup.View.ViewData;
using BRITEVEX.Viper.Extensions;
using Core.Utils.Math;

namespace BRITEVEX.SlotoCardsV2.Album.SendGift.Popup.View
{
    [SceneResource("Popups/CollectiblesCardsSendSCVer2/sceneSendCards@.object", ScreenConstructor.Local)]
    public class CardsSendGiftPopupView : PopupV3<Unit>, ICardsSendGiftPopupView
    {
        /// <summary>
        /// Table width in cells; CreateScrollViewData also pads the list and places separators in
        /// steps of this value.
        /// </summary>
        private const int ColumnsCount = 4;

        private readonly TouchHook _touchHook;
        private readonly ICardsSendGiftPreviewItemFactory _previewItemFactory;
        /// <summary>
        /// Slots for picked-card previews; its length of five sets how many previews exist.
        /// </summary>
        private readonly ControlNode[] _cardPreviewContainers;
        private readonly ICardsSendGiftPreviewItem[] _cardPreviews;
        private readonly IUIFactory _uiFactory;
        /// <summary>
        /// Spacer model sized from the size_object node and placed at the start of every separator
        /// row.
        /// </summary>
        private readonly MarginSize _verticalSeparator;

        /// <summary>
        /// Empty default handler, so raising it needs no null check.
        /// </summary>
        public event Action<CardsSendGiftItemView> ItemClicked = a => { };
        /// <summary>
        /// Forwarded straight to the send button's event, so subscribers attach to the button
        /// itself.
        /// </summary>
        public event Action SendClicked
        {
            add => _sendBtn.Clicked += value;
            remove => _sendBtn.Clicked -= value;
        }

        public BitmapTextNode _textSend;

        public WidgetNode _placeItemCards;

        public ControlNode _scrollBarContainer;

        public ButtonNode _sendBtn;

        public WidgetNode _tooltip;

        public ControlNode _cardContainer_0;

        public ControlNode _cardContainer_1;

        public ControlNode _cardContainer_2;

        public ControlNode _cardContainer_3;

        public ControlNode _cardContainer_4;

        public ButtonNode _closeBtn;

        public ControlNode _size_object;

        private TableNode _scroll;
        private SliderContainer _sliderContainer;

        public CardsSendGiftPopupView(ContainerNode rootNode, TouchHook.Factory touchHookFactory, IHierarchicContentManager contentManager, IUIFactory uiFactory, ICardsSendGiftPreviewItemFactory previewItemFactory) : base(rootNode, contentManager)
        {
            _previewItemFactory = previewItemFactory;
            _uiFactory = uiFactory;
            // Canceling the hook hides the tooltip; the hook only becomes active once LimitTouches
            // adds it.
            _touchHook = touchHookFactory("LimitTooltipTouchHook");
            _touchHook.Canceled += Tooltip_Hide;

            // Reads the container nodes assigned in InitializeComponents, so they must already be
            // set when this constructor body runs.
            _cardPreviewContainers = new[]
            {
                _cardContainer_0,
                _cardContainer_1,
                _cardContainer_2,
                _cardContainer_3,
                _cardContainer_4
            };

            _verticalSeparator = new MarginSize(_size_object.BoundingRect.Size());

            HandleCloseButton(_closeBtn);

            // One preview per container, created in the same order.
            _cardPreviews = new ICardsSendGiftPreviewItem[_cardPreviewContainers.Length];
            InitializeCardPreviews();
        }

        public void SetData(CardsSendGiftViewData[] viewDatas)
        {
            // Every call rebuilds the whole table from the new list.
            SetupTable(CreateScrollViewData(viewDatas));
        }

        public void SelectCard(CardViewData cardViewData)
        {
            // Fills the first empty slot; when all five slots are taken, the call does nothing.
            foreach (var cardPreview in _cardPreviews)
            {
                if (cardPreview.Selected)
                {
                    continue;
                }
                
                cardPreview.Select(cardViewData);
                return;
            }
        }

        public void DeselectCard(CardViewData cardViewData)
        {
            // Clears only the first selected slot whose card Id matches. The other slots keep
            // their places, so the next SelectCard fills that gap first.
            foreach (var cardPreview in _cardPreviews)
            {
                if (!cardPreview.Selected || cardPreview.Data.Id != cardViewData.Id)
                {
                    continue;
                }

                cardPreview.Deselect();
                return;
            }
        }

        public void SetSendEnabled(bool enabled)
        {
            // The visual state event is posted first, and then the button's input is switched to
            // match it.
            if (enabled)
            {
                SendBtn_Up();
            }
            else
            {
                SendBtn_Disabled();
            }

            _sendBtn.Disabled = enabled == false;
        }

        public void LimitTouches()
        {
            _touchHook.Add();
        }

        protected override void Dispose(bool disposing)
        {
            // The touch hook is disposed and the view detached only on explicit disposal.
            if (disposing)
            {
                _touchHook.Dispose();
                this.DetachFromParent();
            }

            base.Dispose(disposing);
        }

        private void OnItemClicked(CardsSendGiftItemView item)
        {
            ItemClicked(item);
        }

        public void SendBtn_NoSoundHover()
        {
            _sendBtn.PostStateMachineEvent("noSoundHover");
        }
        public void SendBtn_YesSoundHover()
        {
            _sendBtn.PostStateMachineEvent("yesSoundHover");
        }
        public void SendBtn_Up()
        {
            _sendBtn.PostStateMachineEvent("up");
        }
        public void SendBtn_Disabled()
        {
            _sendBtn.PostStateMachineEvent("disabled");
        }
        public void Tooltip_Hide()
        {
            _tooltip.PostStateMachineEvent("hide");
        }
        public void Tooltip_Show()
        {
            _tooltip.PostStateMachineEvent("show");
        }
        public void CloseBtn_NoSoundHover()
        {
            _closeBtn.PostStateMachineEvent("noSoundHover");
        }
        public void CloseBtn_YesSoundHover()
        {
            _closeBtn.PostStateMachineEvent("yesSoundHover");
        }
        public void CloseBtn_Up()
        {
            _closeBtn.PostStateMachineEvent("up");
        }
                protected override void InitializeComponents()
        {
            _textSend = _sceneObject.FindById<BitmapTextNode>("textSend");
_placeItemCards = _sceneObject.FindById<WidgetNode>("PlaceItemCards");
_scrollBarContainer = _sceneObject.FindById<ControlNode>("ScrollBarContainer");
_sendBtn = _sceneObject.FindById<ButtonNode>("SendBtn");
_tooltip = _sceneObject.FindById<WidgetNode>("tooltip");
_cardContainer_0 = _sceneObject.FindById<ControlNode>("CardContainer_0");
_cardContainer_1 = _sceneObject.FindById<ControlNode>("CardContainer_1");
_cardContainer_2 = _sceneObject.FindById<ControlNode>("CardContainer_2");
_cardContainer_3 = _sceneObject.FindById<ControlNode>("CardContainer_3");
_cardContainer_4 = _sceneObject.FindById<ControlNode>("CardContainer_4");
_closeBtn = _sceneObject.FindById<ButtonNode>("CloseBtn");
_size_object = _sceneObject.FindById<ControlNode>("size_object");

            base.InitializeComponents();
        }

        /// <summary>
        /// Every slot starts hidden and empty.
        /// </summary>
        private void InitializeCardPreviews()
        {
            for (var i = 0; i < _cardPreviews.Length; i++)
            {
                var previewItem = _previewItemFactory.CreatePreviewItem(_cardPreviewContainers[i]);
                _cardPreviews[i] = previewItem;
                previewItem.Deselect();
            }
        }


        private void SetupTable(IDataModel dataModel)
        {
            // Frees the previous table before building a new one; on the first call there is none.
            _scroll?.Release();

            // MarginSize models render as MarginNode spacers, and card data renders as item cells.
            var bindingEx = new DataViewBindingEx();
            bindingEx.Bind<MarginSize, MarginNode>();
            bindingEx.Bind<CardsSendGiftViewData, CardsSendGiftItemView>();

            bindingEx.RegisterViewFactory<MarginNode>(() => new MarginNode(new ContainerNode(Game), null));
            bindingEx.RegisterViewFactory(CreateCardItem);

            // Pre-creates three spacers and twelve cells, which is three rows of four.
            bindingEx.PreCacheItem<MarginNode>(3);
            bindingEx.PreCacheItem<CardsSendGiftItemView>(12);

            // The table is sized to the PlaceItemCards node, with ColumnsCount cells per row.
            _scroll = _placeItemCards.Game.CreateTableNode(bindingEx, _placeItemCards.BoundingRect.Size(), ColumnsCount);

            _sliderContainer =
            _uiFactory.CreateSliderForScroll<SliderContainer, Slider>(_scroll, _scrollBarContainer.BoundingRect.Size(), ContentManager);

            _placeItemCards.AddChild(_scroll);
            _scrollBarContainer.AddChild(_sliderContainer);

            _scroll.Visible = true;
            // The data model is set before Initialize, and the view scrolls to zero before the
            // slider initializes, so a rebuilt table always starts at the top.
            _scroll.DataModel = dataModel;
            _scroll.Initialize();
            _scroll.ScrollTo(Monosyne.Vector2D.Zero);
            _sliderContainer.Initialize();
        }

        private CardsSendGiftItemView CreateCardItem()
        {
            var cardItemView = _uiFactory.CreateAndInitialize<CardsSendGiftItemView>();
            // The table creates every cell through this factory, so pre-cached and reused cells
            // all forward their clicks to ItemClicked.
            cardItemView.Clicked += OnItemClicked;
            return cardItemView;
        }

        private WrappedListModel<object> CreateScrollViewData(CardsSendGiftViewData[] viewDatas)
        {
            // An empty list yields an empty model and skips the padding math.
            if (viewDatas.Length == 0)
            {
                return new WrappedListModel<object>(Core.Utils.Array<object>.Empty, ColumnsCount);
            }

            int i = 0;
            // Worked example for 5 cards: Ceiling(5/4) is 2, plus 1 is 3, times 4 is 12, minus 5%4
            // (which is 1) is 11, plus 1 is 12 extra cells, so the array holds 17.
            var leftCellsToFillLines = (int)(Math.Ceiling(viewDatas.Length / (double)ColumnsCount) + 1) * ColumnsCount - viewDatas.Length % ColumnsCount + 1;
            var lastEmptyElement = viewDatas.Length + leftCellsToFillLines;
            // Cells not written below stay null.
            var models = new object[lastEmptyElement];
            // Index 0 starts a separator row at the top.
            models[0] = _verticalSeparator;

            // Each pass writes one card row and then one separator row, hence the stride of eight.
            // For 5 cards: j=4 puts cards 0 to 3 at indices 4 to 7 and a separator at 8; j=12 puts
            // card 4 at 12 and a separator at 16; j=20 ends the loop.
            for (var j = ColumnsCount; j < lastEmptyElement; j+= ColumnsCount * 2)
            {
                // Stops early when the cards run out, leaving the rest of the last card row null.
                for (var k = 0; k < ColumnsCount && i < viewDatas.Length; i++, k++)
                {
                    var viewData = viewDatas[i];
                    models[j + k] = viewData;
                }

                // This check keeps the separator inside the array. For 4 cards the array holds 13
                // cells, and the second pass writes nothing, so index 12 stays null.
                if (j + ColumnsCount < lastEmptyElement)
                {
                    models[j + ColumnsCount] = _verticalSeparator;
                }
            }

            return new WrappedListModel<object>(models, ColumnsCount);
        }
    }
}
