/*
 * Popup that shows challenge cards in two rows inside a horizontal scroll area and forwards info,
 * get-cards and card clicks as events. InitializeCardsView drives setup in a fixed order. It
 * clears earlier card items, sizes the scroll content from the card count, and creates one layout
 * container per row holder. It then fills the required slots and finally adds any extra cards,
 * stopping at any step once the token is cancelled. The animation methods index into the card list
 * built there, so they only make sense after setup. Button and sound methods post named events to
 * scene state machines, and the timer methods switch the get-cards button between disabled and
 * regular.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Core.Utils;
using Monosyne;
using Monosyne.Components;
using Monosyne.Ext;
using Monosyne.Scene;
using Monosyne.Scene.V3;
using SF.Common.UI;
using SF.Common.Utils;
using SF.Common.View;
using BRITEVEX.ShinyChallenge.Cards.View;
using BRITEVEX.ShinyChallenge.Challenge.View;
using BRITEVEX.ShinyChallenge.Common.Model;
using BRITEVEX.ShinyChallenge.Common.View.CardItemView;
using BRITEVEX.ShinyChallenge.Common.View.ItemsView;
using BRITEVEX.ShinyChallenge.Timer.View;
using BRITEVEX.Viper.Extensions;

namespace BRITEVEX.ShinyChallenge.Common.View
{
    // Inside the namespace, so it wins over the namespace BRITEVEX.Widgets.
    using Widgets = Monosyne.Scene.V3.Widgets;

    [MultiSceneResource(ContentSystem.Scenes.SceneVersion.Game,
        "SlotoCards/Shiny/Popups/Challenge/sceneShinyChallengePopup@.object",
        "SlotoCards/Shiny/Popups/ChallengeMilestones/sceneShinyChallengePopup@.object")]
    [SceneResource("SlotoCards/Shiny/Popups/Challenge/sceneShinyChallengePopup@.object",
        ScreenConstructor.ManuallyPlacedFromHierarchy)]
    public class ShinyChallengeView :
        PopupV3<bool>, IShinyChallengeView, IShinyChallengeCardsView, IShinyChallengeTimerView
    {
        /// <summary>
        /// Scene nodes assigned by id in InitializeComponents; the constructor already reads
        /// several of them, so they must be set by the time the base constructor returns.
        /// </summary>
        public ContainerNode _headerPlace;
        public ContainerNode _setsScrollHolder;
        public ContainerNode _scrollBarContainer;
        public Widgets.ButtonNode _btnGetCards;
        public Widgets.ButtonNode _closeBtn;
        public Widgets.ButtonNode _infoBtn;
        public ContainerNode _coinsBounds;
        public ControlNode _backgroundSound;
        public ContainerNode _cardsContainer;
        public BitmapTextNode _timerField;
        public ContainerNode _placeSetContainerHolder2;
        public ContainerNode _placeSetContainerHolder1;

        /// <summary>
        /// Number of card rows; _layoutHolders and _layoutContainers hold one entry per row.
        /// Required cards fill row 0 first and then row 1, while extra cards alternate rows by
        /// index % RowsCount.
        /// </summary>
        private const int RowsCount = 2;

        /// <summary>
        /// Replaced by a new scroll area on every SetupScroll call.
        /// </summary>
        private Widgets.ScrollAreaNode _scrollArea;
        /// <summary>
        /// One container per row, replaced on each setup after the previous ones are detached; it
        /// is an empty array after a cancelled creation.
        /// </summary>
        private ShinyChallengeCardsView[] _layoutContainers;
        
        private readonly IUIFactory _uiFactory;

        /// <summary>
        /// Card items in creation order: row 0's required cards, then row 1's, then extras. The
        /// animation methods' index argument refers to this order.
        /// </summary>
        private readonly List<ShinyChallengeCardItemView> _cardViewItems;

        /// <summary>
        /// Row holders in row order: element 0 is holder 1 and element 1 is holder 2.
        /// </summary>
        private readonly ContainerNode[] _layoutHolders;

        /// <summary>
        /// Draw order of holder 1 at construction; holder 2 is set to the same value.
        /// </summary>
        private readonly int _defaultLayoutDrawOrder;

        /// <summary>
        /// Centring offset already applied to both row holders by the last SetupScroll, so the next
        /// call moves them only by the difference.
        /// </summary>
        private float _centringShift;

        public ContainerNode CoinRewardContainerNode => _coinsBounds;

        public ShinyChallengeView(ContainerNode node, Monosyne.Content.IHierarchicContentManager contentManager,
            IUIFactory uiFactory) : base(node, contentManager)
        {
            _uiFactory = uiFactory;
            HandleCloseButton(_closeBtn);

            _cardViewItems = new List<ShinyChallengeCardItemView>();
            _layoutHolders = new[] { _placeSetContainerHolder1, _placeSetContainerHolder2 };
            _defaultLayoutDrawOrder = _placeSetContainerHolder1.DrawOrder;
            // Both rows start with equal draw order, so they differ only while
            // ShowNewCardAppearanceAnimation temporarily raises one by 1.
            _placeSetContainerHolder2.DrawOrder = _defaultLayoutDrawOrder;
        }

        /// <summary>
        /// The events start with empty handlers, so invoking them needs no null check even with no
        /// subscribers.
        /// </summary>
        public event Action InfoButtonClicked = () => { };
        public event Action GetCardsButtonClicked = () => { };
        public event Action<int> CardClicked = a => { };

        public void SetHeader(AbstractNode headerNode)
        {
            _headerPlace.AddChild(headerNode);
        }

        /// <summary>
        /// Sets the flag on the button and its direct children only; deeper descendants are not
        /// touched.
        /// </summary>
        public void SetMiniGameButtonVisibility(bool isVisible)
        {
            _btnGetCards.Visible = isVisible;
            foreach (var ch in _btnGetCards.Children)
            {
                ch.Visible = isVisible;
            }
        }

        /// <summary>
        /// Uses Hidden rather than Visible, and no method here shows the button again.
        /// </summary>
        public void DisableInfoButton()
        {
            _infoBtn.Hidden = true;
        }

        public void PlayBackgroundSound()
        {
            BackgroundSound_Play();
        }

        public void StopBackgroundSound()
        {
            BackgroundSound_Off();
        }

        protected override void OnInitialize()
        {
            base.OnInitialize();
            // Subscriptions made here are removed in OnDeinitialize.
            _infoBtn.Clicked += OnInfoBtnClicked;
            _btnGetCards.Clicked += OnGetCardsBtnClicked;
        }

        protected override void OnDeinitialize()
        {
            // Detaches the card click handlers before the button handlers are removed and the base
            // deinitializes.
            ResetCardHolders();
            _infoBtn.Clicked -= OnInfoBtnClicked;
            _btnGetCards.Clicked -= OnGetCardsBtnClicked;
            base.OnDeinitialize();
        }

        protected override void Dispose(bool disposing)
        {
            // Children are disposed and the popup detached only on explicit disposal, not on the
            // finalizer path.
            if (disposing)
            {
                RemoveAllChildren(ComponentRemoveMode.Dispose);
                this.DetachFromParent();
            }

            base.Dispose(disposing);
        }

        private void OnGetCardsBtnClicked()
        {
            GetCardsButtonClicked();
        }

        private void OnInfoBtnClicked()
        {
            InfoButtonClicked();
        }

        ////// BUTTONS /////

        public void BtnGetCards_NoSoundHover() =>
            _btnGetCards.PostStateMachineEvent("noSoundHover");

        /// <summary>
        /// These methods post fixed event names as strings to the node's state machine, so the
        /// names must match those defined in the scene.
        /// </summary>
        public void BtnGetCards_YesSoundHover() =>
            _btnGetCards.PostStateMachineEvent("yesSoundHover");

        public void BtnGetCards_Up() =>
            _btnGetCards.PostStateMachineEvent("up");

        public void BtnGetCards_Disable() =>
            _btnGetCards.PostStateMachineEvent("disable");

        public void CloseBtn_NoSoundHover() =>
            _closeBtn.PostStateMachineEvent("noSoundHover");

        public void CloseBtn_YesSoundHover() =>
            _closeBtn.PostStateMachineEvent("yesSoundHover");

        public void CloseBtn_Up() =>
            _closeBtn.PostStateMachineEvent("up");

        public void InfoBtn_NoSoundHover() =>
            _infoBtn.PostStateMachineEvent("noSoundHover");

        public void InfoBtn_YesSoundHover() =>
            _infoBtn.PostStateMachineEvent("yesSoundHover");

        public void InfoBtn_Up() =>
            _infoBtn.PostStateMachineEvent("up");

        /////// SOUNDS /////////
        public void BackgroundSound_Off() =>
            _backgroundSound.PostStateMachineEvent("off");

        public void BackgroundSound_Play() =>
            _backgroundSound.PostStateMachineEvent("play");

        /// <summary>
        /// Order matters: cardsContainer is searched inside setsScrollHolder, timerField inside the
        /// get-cards button, and both holders inside cardsContainer, so each parent must be
        /// assigned first.
        /// </summary>
        protected override void InitializeComponents()
        {
            _headerPlace = (ContainerNode)_sceneObject.FindById("HeaderPlace");
            _setsScrollHolder = (ContainerNode)_sceneObject.FindById("setsScrollHolder");
            _scrollBarContainer = (ContainerNode)_sceneObject.FindById("scrollBarContainer");
            _btnGetCards = (Widgets.ButtonNode)_sceneObject.FindById("btnGetCards");
            _closeBtn = (Widgets.ButtonNode)_sceneObject.FindById("closeBtn");
            _infoBtn = (Widgets.ButtonNode)_sceneObject.FindById("infoBtn");
            _coinsBounds = (ContainerNode)_sceneObject.FindById("CoinsBounds");
            _backgroundSound = (ControlNode)_sceneObject.FindById("backgroundSound");
            _cardsContainer = (ContainerNode)_setsScrollHolder.FindById("cardsContainer");
            _timerField = (BitmapTextNode)_btnGetCards.FindById("timerField");
            _placeSetContainerHolder2 = (ContainerNode)_cardsContainer.FindById("placeSetContainerHolder2");
            _placeSetContainerHolder1 = (ContainerNode)_cardsContainer.FindById("placeSetContainerHolder1");

            base.InitializeComponents();
        }
        
        #region CardFlipper

        /// <summary>
        /// Builds the card grid for the given data and slot count and returns once all cards exist
        /// or the token is cancelled.
        /// </summary>
        public async Task<Unit> InitializeCardsView(
            ShinyChallengeCardViewData[] cardViews, int requiredCardsCount, CancellationToken token)
        {
            ResetCardHolders();

            var existingCardsCount = cardViews.Length;

            var enoughCards = existingCardsCount >= requiredCardsCount;
            // Uses the larger of the data count and the required count, for example 5 data with 6
            // required gives 6 slots, and 7 data with 6 required gives 7.
            var totalCardsCount = enoughCards ? existingCardsCount : requiredCardsCount;
            // Columns needed: with two rows, total / 2 + total % 2 rounds the half up, for example
            // 7 cards give 3 + 1 = 4.
            var elementsCount = (totalCardsCount / RowsCount) + (totalCardsCount % RowsCount);
            // Runs before the containers exist; it rebuilds the scroll area and moves
            // cardsContainer into it.
            SetupScroll(elementsCount);

            _layoutContainers = await InitializeLayoutContainers(token);
            // An empty array means creation was cancelled partway; the old containers have already
            // been detached by then.
            if (token.IsCancellationRequested || _layoutContainers.IsNullOrEmpty())
            {
                return Unit.Nothing;
            }

            await InitializeChallengeCards(cardViews, requiredCardsCount, token);
            if (token.IsCancellationRequested)
            {
                return Unit.Nothing;
            }

            // Extras exist only when the data outnumber the required slots; they get indices from
            // requiredCardsCount onward.
            if (totalCardsCount > requiredCardsCount)
            {
                var extraCardsCount = totalCardsCount - requiredCardsCount;
                await InitializeExtraCards(cardViews, extraCardsCount, requiredCardsCount, token);
            }

            return Unit.Nothing;
        }

        /// <summary>
        /// Only unsubscribes and forgets the card items. The views stay inside their layout
        /// containers until the next InitializeLayoutContainers detaches those containers.
        /// </summary>
        public void ResetCardHolders()
        {
            _cardViewItems.Each(c => c.CardClicked -= OnCardClicked);
            _cardViewItems.Clear();
        }

        public async Task ShowNewCardAppearanceAnimation(int index, string extraCardReward)
        {
            if (_cardViewItems == null)
            {
                throw new Exception("Please setup card via SetupCards(...) before using animations of cards");
            }

            // Picks the row holder by index parity, for example index 7 raises holder 2, which
            // matches the alternating placement of extra cards.
            var indexInRow = index % RowsCount;
            var layoutHolderIndex = indexInRow;
            var layoutHolder = _layoutHolders[layoutHolderIndex];
            layoutHolder.DrawOrder += 1;

            // Scrolls to the end before the animation and back to the exact end after it, and the
            // draw order is restored only once the animation completes.
            ShiftCardsBeforeAppear(index);
            await _cardViewItems[index].ShowNewCardAppearanceAnimation(extraCardReward);
            ShiftCardsAfterAppear();

            layoutHolder.DrawOrder -= 1;
        }

        public Task ShowCardAppearanceAnimation(int index)
        {
            if (_cardViewItems == null)
            {
                throw new Exception(
                    "Please setup card via `SetupCards(...)` before using animations of cards.");
            }

            // An index outside the built list throws ArgumentOutOfRangeException from the list
            // indexer.
            return _cardViewItems[index].ShowCardAppearanceAnimation();
        }

        public Task ShowEmptyCardHolderAnimation(int index)
        {
            if (_cardViewItems == null)
            {
                throw new Exception(
                    "Please setup card via `SetupCards(...)` before using animations of cards.");
            }

            return _cardViewItems[index].ShowEmptyCardHolderAnimation();
        }
        
        /// <summary>
        /// Detaches any previous containers without disposing them, then creates one container per
        /// row and adds it to the matching holder. On cancellation, containers created so far stay
        /// attached to their holders.
        /// </summary>
        private async Task<ShinyChallengeCardsView[]> InitializeLayoutContainers(CancellationToken token)
        {
            var layoutContainers = new ShinyChallengeCardsView[RowsCount];
            if (_layoutContainers != null)
            {
                foreach (var oldContainer in _layoutContainers)
                {
                    oldContainer?.DetachFromParent();
                }
            }

            for (var i = 0; i < RowsCount; ++i)
            {
                var placeholder = _layoutHolders[i];

                var layoutContainer = await _uiFactory.CreateAndInitializeAsync<ShinyChallengeCardsView>(token);
                if (token.IsCancellationRequested)
                {
                    return Array<ShinyChallengeCardsView>.Empty;
                }

                placeholder.AddChild(layoutContainer);

                layoutContainers[i] = layoutContainer;
            }

            return layoutContainers;
        }
        
        /// <summary>
        /// Example: 4 columns of width 150 give content 600; with holder 1 500 wide, the content is
        /// 600 wide and the visible bounds are 500. Height always comes from the game's target
        /// view.
        /// </summary>
        private void SetupScroll(int elementsCount)
        {
            var contentWidth = elementsCount * GetDefaultScrollItemSize().Width;
            var placeholderWidthRect = _placeSetContainerHolder1.BoundingRect;
            var placeholderWidth = placeholderWidthRect.Size().Width;
            var scrollAreaWidth = Math.Max(contentWidth, placeholderWidth);
            var scrollAreaHeight = Game.GameView.TargetView.Height;

            var contentSize = new Size(scrollAreaWidth, scrollAreaHeight);
            var bounds = new Rectangle(new Size(placeholderWidth, scrollAreaHeight));
            _scrollArea = new Widgets.ScrollAreaNode(Game, contentSize)
            {
                ScrollBehaviour = new Widgets.BounceableScrollBehavior(FramePulse)
                {
                    Resistance = 0
                }
            };
            _scrollArea.BoundingRect = bounds;

            // Removes the previous scroll area, so repeated setups do not stack scroll areas.
            _setsScrollHolder.RemoveAllChildren();
            // Captures the holder's x before resetting it to 0. Because offset is its negation,
            // delta adds that x to the row holders, for example x 30 with centring 200 on the
            // first call moves them by 230, and a repeat call with the same sizes moves them by 0.
            var offset = -_setsScrollHolder.TransformModel.PositionX;
            _setsScrollHolder.TransformModel.Position = new Vector2D(0, 0);
            // Centres the cards in wider content: with content 1000 and holder 600, holders move
            // by 200, less the centring already applied, minus the old offset.
            var centring = (scrollAreaWidth - placeholderWidth) / 2f;
            var delta = new Vector2D(centring - _centringShift - offset, 0);
            _centringShift = (float)centring;

            _placeSetContainerHolder1.TransformModel.Position += delta;
            _placeSetContainerHolder2.TransformModel.Position += delta;
            // cardsContainer becomes the scroll content, and the scroll area replaces it as the
            // holder's child.
            _scrollArea.AddContent(_cardsContainer);
            _setsScrollHolder.AddChild(_scrollArea);
        }

        /// <summary>
        /// Creates a throwaway card item, without initializing it, only to read its size; the using
        /// block disposes it, and this runs on each SetupScroll.
        /// </summary>
        private Size GetDefaultScrollItemSize()
        {
            using (var cardView = _uiFactory.Create<ShinyChallengeCardItemView>())
            {
                return new Size(cardView.BoundingRect.Width, cardView.BoundingRect.Height);
            }
        }

        /// <summary>
        /// Fills row 0 completely, then row 1. Data go to slots in that order, and slots beyond the
        /// data length stay empty with no click handler but still enter _cardViewItems, so indices
        /// stay aligned with slots.
        /// </summary>
        private async Task<Unit> InitializeChallengeCards(
            ShinyChallengeCardViewData[] cardViews, int requiredCardsCount, CancellationToken token)
        {
            var viewIndex = 0;
            var existingCardsCount = cardViews.Length;
            for (var layoutIndex = 0; layoutIndex < RowsCount; ++layoutIndex)
            {
                var layoutContainer = _layoutContainers[layoutIndex];
                // With two rows, row 0 gets the remainder: required 5 gives row 0 2 + 1 * 1 = 3
                // cards and row 1 2 + 1 * 0 = 2.
                var layoutItemsCount = requiredCardsCount / RowsCount +
                                       requiredCardsCount % RowsCount * (RowsCount - 1 - layoutIndex);
                for (var itemIndex = 0; itemIndex < layoutItemsCount; ++itemIndex)
                {
                    var cardView = await _uiFactory.CreateAndInitializeAsync<ShinyChallengeCardItemView>(token);
                    if (token.IsCancellationRequested)
                    {
                        return Unit.Nothing;
                    }

                    layoutContainer.LayoutNode.AddLayoutElementAsChild(cardView);
                    _cardViewItems.Add(cardView);
                    if (viewIndex < existingCardsCount)
                    {
                        var cardViewData = cardViews[viewIndex++];

                        cardView.SetData(cardViewData);
                        cardView.CardClicked += OnCardClicked;
                    }
                }
            }

            return Unit.Nothing;
        }

        /// <summary>
        /// Adds extras after the required slots, alternating rows by index, for example required 6
        /// with 9 data places indices 6, 7 and 8 in rows 0, 1 and 0.
        /// </summary>
        private async Task<Unit> InitializeExtraCards(ShinyChallengeCardViewData[] cardViews, int extraCardsCount,
            int startIndex, CancellationToken token)
        {
            var viewIndex = startIndex;
            var existingCardsCount = cardViews.Length;
            for (var itemIndex = startIndex; itemIndex < startIndex + extraCardsCount; ++itemIndex)
            {
                var indexInRow = itemIndex % RowsCount;
                var layoutIndex = indexInRow;
                var placeHolder = _layoutContainers[layoutIndex];
                var cardView = await _uiFactory.CreateAndInitializeAsync<ShinyChallengeCardItemView>(token);
                if (token.IsCancellationRequested)
                {
                    return Unit.Nothing;
                }

                placeHolder.LayoutNode.AddLayoutElementAsChild(cardView);
                _cardViewItems.Add(cardView);
                if (viewIndex < existingCardsCount)
                {
                    var cardViewData = cardViews[viewIndex++];

                    cardView.SetData(cardViewData);
                    cardView.CardClicked += OnCardClicked;
                }
            }

            return Unit.Nothing;
        }

        /// <summary>
        /// Scrolls past the end by a quarter of the first card's width. It does so when there is
        /// any scroll range, or when the card's right edge lies within that quarter of the scroll
        /// area's right edge; otherwise it scrolls to the plain end. Example: card width 200 gives
        /// threshold 50, and content 1000 with 600 visible gives maxScroll 400, so it scrolls to
        /// 450.
        /// </summary>
        private void ShiftCardsBeforeAppear(int index)
        {
            var cardView = _cardViewItems[index];

            var right = cardView.LayoutPosition.X + cardView.BoundingRect.Width;

            var maxScroll = (float)_scrollArea.ContentSize.Width - _scrollArea.BoundingRect.Width;
            var cardWidth = _cardViewItems.First().BoundingRect.Width;
            const float additionalThreshold = 4;
            var threshold = cardWidth / additionalThreshold;
            if (maxScroll > float.Epsilon ||
                Math.Abs(right - (_scrollArea.BoundingRect.X + _scrollArea.BoundingRect.Width)) < threshold)
            {
                maxScroll += threshold;
            }

            _scrollArea.ScrollTo(new Vector2D(maxScroll, 0));
        }

        private void ShiftCardsAfterAppear()
        {
            // Returns to the exact end, removing the extra threshold added before the animation.
            var maxScroll = (float)_scrollArea.ContentSize.Width - _scrollArea.BoundingRect.Width;
            _scrollArea.ScrollTo(new Vector2D(maxScroll, 0));
        }

        private void OnCardClicked(int cardId)
        {
            // Forwards the card id received from the card item to CardClicked subscribers.
            CardClicked(cardId);
        }
        #endregion

        #region ShinyChallengeTimerView

        public void UpdateTimer(string value)
        {
            // The timer text lives inside the get-cards button, so hiding that button also hides
            // the timer.
            this._timerField.TextRenderer.Text = value;
        }

        public void SetRegularState()
        {
            // Re-enables input and posts "up" to the button's state machine so its look matches.
            _btnGetCards.Disabled = false;
            BtnGetCards_Up();
        }

        public void SetTimerState()
        {
            // Blocks input and posts "disable" to the button's state machine.
            _btnGetCards.Disabled = true;
            BtnGetCards_Disable();
        }

        #endregion
    }
}
