/*
 * Runs a carousel of four albums in a gallery scene. It finds named scene nodes, puts one album
 * item in each of four holders, and moves between albums when a side button is clicked or the
 * album area is swiped. _currentAlbumIndex tracks the centred album. Each step updates button
 * visibility and touch, then posts a named state-machine event on the album area to play the move.
 * WithAlbumItems does the setup and must run before any navigation input, because the handlers
 * read the stored album items. The title state is picked from the cardsToComplete count.
 */
using System;
using Monosyne.Components;
using Monosyne.Content;
using Monosyne.Events;
using Monosyne.Ext;
using Monosyne.Input;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Monosyne.Utils;
using SF.Common.UI;
using SF.Common.Utils;
using BRITEVEX.Shared.Common;

namespace BRITEVEX.SlotoCards.MainGallery.UI
{
    [SceneResource("SlotoCards/Gallery/MainPopup/sceneGalleryContent@.object", ScreenConstructor.Internal)]
    public class GalleryAlbumsContent : UIControlV3
    {
        /// <summary>
        /// Number of album holders; WithAlbumItems throws for item arrays shorter than this.
        /// </summary>
        private const int AlbumsCount = 4;
        /// <summary>
        /// Number of steps between neighbouring albums (3), which is also the last valid album
        /// index, so right clicks and left swipes stop there.
        /// </summary>
        private const int PassingBetweenAlbumsCount = AlbumsCount - 1;
        /// <summary>
        /// A cardsToComplete value of 0 selects the "completed" title state.
        /// </summary>
        private const int CardsCompletedCollectionCount = 0;
        private const int SingleCardCompletedCollectionCount = 1;
        /// <summary>
        /// Exclusive upper bound for showing a remaining-card number: nonzero counts below 31 show
        /// "complete" with a number, and 31 or more show "regular".
        /// </summary>
        private const int CardsCompleteCollectionCount = 31;
        private const int AnimTitleTextFractionDigits = 2;
        private GalleryAlbumItem[] _albumItems;
        /// <summary>
        /// Holder nodes in scene order, so holder i receives album item i.
        /// </summary>
        private readonly ColorCorrectionNode[] _albumHolder;
        /// <summary>
        /// One static placement per album index 0..3; it is indexed without clamping.
        /// </summary>
        private readonly Action[] _initialPositionAction;
        /// <summary>
        /// Three entries, one per transition; entry i plays the move from album i+1 back to album
        /// i.
        /// </summary>
        private readonly Action[] _leftBtnClickAction;
        /// <summary>
        /// Entry i plays the move from album i to album i+1, so the transition index is always the
        /// lower album of the pair.
        /// </summary>
        private readonly Action[] _rightBtnClickAction;
        private readonly Action[] _leftBtnStateAction;
        private readonly Action[] _rightBtnStateAction;
        private readonly Action[] _titleStateAction;
        /// <summary>
        /// The centred album (0..3), and the only album item with touch enabled.
        /// </summary>
        private int _currentAlbumIndex;

        /// <summary>
        /// The public node fields are assigned by InitializeComponents from scene ids.
        /// </summary>
        public ControlNode _titleAlbum;
        public WidgetNode _albumArea;
        public ButtonNode _leftBtn;
        public ButtonNode _rightBtn;
        public ControlNode _animeTitle;
        public ColorCorrectionNode _albumHolder0;
        public ColorCorrectionNode _albumHolder1;
        public ColorCorrectionNode _albumHolder2;
        public ColorCorrectionNode _albumHolder3;
        public ControlNode _leftBtnbtnType;
        public ControlNode _rightBtnbtnType;
        public ContainerNode _numberCardsComplete;
        public ControlNode _numberCardsCompleteText;
        public BitmapTextNode _numberCardsTxt;

        /// <summary>
        /// Обработчик свайпа вверх.
        /// </summary>
        public event Action SwipeUp = () => { };

        /// <summary>
        /// The body reads the holder, area and button fields, so InitializeComponents must already
        /// have assigned them. The holder array copies the references held at that moment, so later
        /// reassigning a public holder field does not change _albumHolder.
        /// </summary>
        public GalleryAlbumsContent(ContainerNode rootNode, IHierarchicContentManager contentManager) : base(rootNode, contentManager)
        {
            _albumHolder = new[] {_albumHolder0, _albumHolder1, _albumHolder2, _albumHolder3};
            _leftBtnClickAction = new Action[]
            {
                AlbumArea_AnimLeft0,
                AlbumArea_AnimLeft1,
                AlbumArea_AnimLeft2
            };
            _rightBtnClickAction = new Action[]
            {
                AlbumArea_AnimRight0,
                AlbumArea_AnimRight1,
                AlbumArea_AnimRight2
            };
            _leftBtnStateAction = new Action[]
            {
                LeftBtnbtnType_ArrowAlbum4,
                LeftBtnbtnType_ArrowAlbum5,
                LeftBtnbtnType_ArrowAlbum6,
                LeftBtnbtnType_ArrowAlbum7
            };
            _rightBtnStateAction = new Action[]
            {
                RightBtnbtnType_ArrowAlbum4,
                RightBtnbtnType_ArrowAlbum5,
                RightBtnbtnType_ArrowAlbum6,
                RightBtnbtnType_ArrowAlbum7
            };
            _initialPositionAction = new Action[]
            {
                AlbumArea_AlbumStatic0,
                AlbumArea_AlbumStatic1,
                AlbumArea_AlbumStatic2,
                AlbumArea_AlbumStatic3
            };
            _titleStateAction = new Action[]
            {
                TitleAlbum_TitleAlbum4,
                TitleAlbum_TitleAlbum5,
                TitleAlbum_TitleAlbum6,
                TitleAlbum_TitleAlbum7
            };

            // Swipes on the album area go through OnTouchEvent and reuse the button handlers, so
            // both inputs share one navigation path.
            _albumArea.TouchEvent += OnTouchEvent;

            _leftBtn.Clicked += LeftBtnOnClicked;
            _rightBtn.Clicked += RightBtnOnClicked;
        }

        /// <summary>
        /// Requires at least four items and an initialAlbumIndex of 0..3. _initialPositionAction is
        /// indexed directly, so an index outside that range throws IndexOutOfRangeException even
        /// though the title and button helpers clamp. Returns this so calls can be chained.
        /// </summary>
        public GalleryAlbumsContent WithAlbumItems(GalleryAlbumItem[] albumItems, int initialAlbumIndex, int cardsToComplete)
        {
            if (albumItems.Length < AlbumsCount)
            {
                throw new ArgumentException("Should set more album.");
            }

            _albumItems = albumItems;
            _currentAlbumIndex = initialAlbumIndex;

            // Sets the starting position with a static event, not a transition event.
            _initialPositionAction[initialAlbumIndex]();

            // Holder i gets albumItems[i], so only the first four items go into the scene.
            _albumHolder.Each(
                (holder, index) => holder.AddChild(albumItems[index]));

            // The title and arrow styles are set only here, from the initial index; the navigation
            // handlers do not post them again.
            UpdateTitleState(initialAlbumIndex);
            UpdateTitleAnimationState(cardsToComplete);
            UpdateButtonsState(initialAlbumIndex);
            UpdateVisibilityButtons();
            // This must come after _albumItems is assigned, because it loops over those items.
            EnableTouchForOnlyCenteredAlbum();
            return this;
        }

        private void RightBtnOnClicked()
        {
            // At the last album nothing lies to the right, so the click is ignored and no state
            // changes.
            if (_currentAlbumIndex >= PassingBetweenAlbumsCount)
            {
                return;
            }
            // The post-increment keeps the old index for the animation. For example, from 1 this
            // stores last = 1, moves to 2 and plays animRight1.
            var lastAlbumIndex = _currentAlbumIndex++;
            // Visibility and touch follow the new index and are updated before the transition
            // event is posted.
            UpdateVisibilityButtons();
            EnableTouchForOnlyCenteredAlbum();
            _rightBtnClickAction[lastAlbumIndex]();
        }

        private void LeftBtnOnClicked()
        {
            // At the first album there is nothing to the left, so the click is ignored.
            if (_currentAlbumIndex == 0)
            {
                return;
            }
            // From 2 this stores last = 2 and moves to 1; last - 1 = 1 picks animLeft1, the lower
            // index of the pair 1 and 2.
            var lastAlbumIndex = _currentAlbumIndex--;
            UpdateVisibilityButtons();
            EnableTouchForOnlyCenteredAlbum();
            _leftBtnClickAction[lastAlbumIndex - 1]();
        }

        private void UpdateVisibilityButtons()
        {
            // Index 0 hides the left arrow, index 3 hides the right arrow, and 1 or 2 shows both.
            switch (_currentAlbumIndex)
            {
                case 0:
                    _leftBtn.Hidden = true;
                    _rightBtn.Hidden = false;
                    return;
                case PassingBetweenAlbumsCount:
                    _leftBtn.Hidden = false;
                    _rightBtn.Hidden = true;
                    return;
                default:
                    _leftBtn.Hidden = false;
                    _rightBtn.Hidden = false;
                    return;
            }
        }

        private void UpdateButtonsState(int initialAlbumIndex)
        {
            // Both state arrays have four entries, so the two clamps give the same index. An
            // initial index of 7 becomes 3, and -2 becomes 0.
            var index = MathHelper.Clamp(initialAlbumIndex, 0, _leftBtnStateAction.Length - 1);
            index = MathHelper.Clamp(index, 0, _rightBtnStateAction.Length - 1);
            _leftBtnStateAction[index]();
            _rightBtnStateAction[index]();
        }

        private void UpdateTitleState(int initialAlbumIndex)
        {
            var index = MathHelper.Clamp(initialAlbumIndex, 0, _titleStateAction.Length - 1);
            _titleStateAction[index]();
        }

        private void UpdateTitleAnimationState(int cardsToCompleteCount)
        {
            // A count of 0 shows "completed" with no number.
            if (cardsToCompleteCount == CardsCompletedCollectionCount)
            {
                AnimeTitle_Completed();
                return;
            }

            // For example, 5 gives "complete", "cardsLeft" and text built from 5. A negative count
            // also lands here and gives "cardsLeft".
            if (cardsToCompleteCount < CardsCompleteCollectionCount)
            {
                AnimeTitle_Complete();
                // Exactly one card selects the singular "cardLeft" label.
                if (cardsToCompleteCount == SingleCardCompletedCollectionCount)
                {
                    NumberCardsCompleteText_CardLeft();
                }
                else
                {
                    NumberCardsCompleteText_CardsLeft();
                }
                // The count is formatted by NumberShortFormatter.AddZeroToPrefix, with
                // AnimTitleTextFractionDigits as its first argument.
                _numberCardsTxt.TextLineRenderer.Text = NumberShortFormatter.AddZeroToPrefix(AnimTitleTextFractionDigits, cardsToCompleteCount);
                return;
            }
            // Counts of 31 or more show the regular title without a number.
            AnimeTitle_Regular();
        }

        private void EnableTouchForOnlyCenteredAlbum()
        {
            // Loops over the whole item array, including any items past the four placed in
            // holders, so only the centred index stays touchable.
            for (var i = 0; i < _albumItems.Length; i++)
            {
                if (i == _currentAlbumIndex)
                {
                    _albumItems[i].EnableTouch();
                }
                else
                {
                    _albumItems[i].DisableTouch();
                }
            }
        }

        private void OnTouchEvent(WidgetNode widget, AbstractTouchEvent e)
        {
            // Only swipe events are handled and accepted; other touch events pass through
            // unaccepted.
            if (e is SwipeEvent swipeEvent)
            {
                switch (swipeEvent.Direction)
                {
                    // A left swipe brings in the next album, so it acts like the right button; a
                    // right swipe acts like the left button.
                    case SwipeDirection.Left:
                        RightBtnOnClicked();
                        break;
                    case SwipeDirection.Right:
                        LeftBtnOnClicked();
                        break;
                    case SwipeDirection.Up:
                        // SwipeUp starts with an empty handler, so it can be invoked without a
                        // null check.
                        SwipeUp();
                        break;
                }

                // Every swipe is accepted, including directions that trigger nothing here.
                e.Accept();
            }
        }

        #region TitleAlbum commands for easy animation state execution

        /// <summary>
        /// _titleStateAction maps album indexes 0..3, in order, onto these four title events.
        /// </summary>
        public void TitleAlbum_TitleAlbum4() { this._titleAlbum.PostStateMachineEvent("titleAlbum4"); }
        public void TitleAlbum_TitleAlbum5() { this._titleAlbum.PostStateMachineEvent("titleAlbum5"); }
        public void TitleAlbum_TitleAlbum6() { this._titleAlbum.PostStateMachineEvent("titleAlbum6"); }
        public void TitleAlbum_TitleAlbum7() { this._titleAlbum.PostStateMachineEvent("titleAlbum7"); }

        #endregion

        #region animeTitle commands for easy animation state execution

        /// <summary>
        /// Chosen by UpdateTitleAnimationState from the cardsToComplete count.
        /// </summary>
        public void AnimeTitle_Regular() { this._animeTitle.PostStateMachineEvent("regular"); }
        public void AnimeTitle_Complete() { this._animeTitle.PostStateMachineEvent("complete"); }
        public void AnimeTitle_Completed() { this._animeTitle.PostStateMachineEvent("completed"); }

        #endregion

        #region NumberCardsCompleteText commands for easy animation state execution

        /// <summary>
        /// "cardLeft" is posted for exactly one card, and "cardsLeft" for any other count from 2 to
        /// 30.
        /// </summary>
        public void NumberCardsCompleteText_CardsLeft() { this._numberCardsCompleteText.PostStateMachineEvent("cardsLeft"); }
        public void NumberCardsCompleteText_CardLeft() { this._numberCardsCompleteText.PostStateMachineEvent("cardLeft"); }

        #endregion

        #region AlbumArea commands for easy animation state execution

        /// <summary>
        /// The static events are used only for the first placement. AnimRight/AnimLeft events are
        /// posted on navigation, and their number is the lower album index of the pair being
        /// crossed.
        /// </summary>
        public void AlbumArea_AlbumStatic0() { this._albumArea.PostStateMachineEvent("albumStatic0"); }
        public void AlbumArea_AnimRight0() { this._albumArea.PostStateMachineEvent("animRight0"); }
        public void AlbumArea_AlbumStatic1() { this._albumArea.PostStateMachineEvent("albumStatic1"); }
        public void AlbumArea_AnimRight1() { this._albumArea.PostStateMachineEvent("animRight1"); }
        public void AlbumArea_AlbumStatic2() { this._albumArea.PostStateMachineEvent("albumStatic2"); }
        public void AlbumArea_AnimRight2() { this._albumArea.PostStateMachineEvent("animRight2"); }
        public void AlbumArea_AlbumStatic3() { this._albumArea.PostStateMachineEvent("albumStatic3"); }
        public void AlbumArea_AnimLeft2() { this._albumArea.PostStateMachineEvent("animLeft2"); }
        public void AlbumArea_AnimLeft1() { this._albumArea.PostStateMachineEvent("animLeft1"); }
        public void AlbumArea_AnimLeft0() { this._albumArea.PostStateMachineEvent("animLeft0"); }

        #endregion

        #region LeftBtn commands for easy animation state execution

        /// <summary>
        /// These post to the button node itself, while the arrow-style events below go to its
        /// btnType child.
        /// </summary>
        public void LeftBtn_NoSoundHover() { this._leftBtn.PostStateMachineEvent("noSoundHover"); }
        public void LeftBtn_YesSoundHover() { this._leftBtn.PostStateMachineEvent("yesSoundHover"); }
        public void LeftBtn_Up() { this._leftBtn.PostStateMachineEvent("up"); }

        #endregion

        #region LeftBtn/btnType commands for easy animation state execution

        /// <summary>
        /// Picked through _leftBtnStateAction with the clamped initial index.
        /// </summary>
        public void LeftBtnbtnType_ArrowAlbum4() { this._leftBtnbtnType.PostStateMachineEvent("arrowAlbum4"); }
        public void LeftBtnbtnType_ArrowAlbum5() { this._leftBtnbtnType.PostStateMachineEvent("arrowAlbum5"); }
        public void LeftBtnbtnType_ArrowAlbum6() { this._leftBtnbtnType.PostStateMachineEvent("arrowAlbum6"); }
        public void LeftBtnbtnType_ArrowAlbum7() { this._leftBtnbtnType.PostStateMachineEvent("arrowAlbum7"); }

        #endregion

        #region RightBtn commands for easy animation state execution

        public void RightBtn_NoSoundHover() { this._rightBtn.PostStateMachineEvent("noSoundHover"); }
        public void RightBtn_YesSoundHover() { this._rightBtn.PostStateMachineEvent("yesSoundHover"); }
        public void RightBtn_Up() { this._rightBtn.PostStateMachineEvent("up"); }

        #endregion

        #region RightBtn/btnType commands for easy animation state execution

        /// <summary>
        /// Picked through _rightBtnStateAction with the same clamped index as the left arrow.
        /// </summary>
        public void RightBtnbtnType_ArrowAlbum4() { this._rightBtnbtnType.PostStateMachineEvent("arrowAlbum4"); }
        public void RightBtnbtnType_ArrowAlbum5() { this._rightBtnbtnType.PostStateMachineEvent("arrowAlbum5"); }
        public void RightBtnbtnType_ArrowAlbum6() { this._rightBtnbtnType.PostStateMachineEvent("arrowAlbum6"); }
        public void RightBtnbtnType_ArrowAlbum7() { this._rightBtnbtnType.PostStateMachineEvent("arrowAlbum7"); }

        #endregion


        /// <summary>
        /// Parents are looked up before their children are searched. Both buttons have a child with
        /// id "btnType", so searching under each button keeps the two apart.
        /// </summary>
        protected override void InitializeComponents()
        {
            this._titleAlbum = this._sceneObject.FindById<ControlNode>("titleAlbum");
            this._albumArea = this._sceneObject.FindById<WidgetNode>("albumArea");
            this._leftBtn = this._sceneObject.FindById<ButtonNode>("leftBtn");
            this._rightBtn = this._sceneObject.FindById<ButtonNode>("rightBtn");

            this._animeTitle = this._titleAlbum.FindById<ControlNode>("animeTitle");

            this._albumHolder0 = this._albumArea.FindById<ColorCorrectionNode>("albumHolder0");
            this._albumHolder1 = this._albumArea.FindById<ColorCorrectionNode>("albumHolder1");
            this._albumHolder2 = this._albumArea.FindById<ColorCorrectionNode>("albumHolder2");
            this._albumHolder3 = this._albumArea.FindById<ColorCorrectionNode>("albumHolder3");

            this._leftBtnbtnType = _leftBtn.FindById<ControlNode>("btnType");
            this._rightBtnbtnType = _rightBtn.FindById<ControlNode>("btnType");

            this._numberCardsComplete = this._animeTitle.FindById<ContainerNode>("numberCardsComplete");
            this._numberCardsCompleteText = this._animeTitle.FindById<ControlNode>("numberCardsCompleteText");

            this._numberCardsTxt = this._numberCardsComplete.FindById<BitmapTextNode>("numberCardsTxt");

            // The base call comes after all node fields are assigned.
            base.InitializeComponents();
        }
    }
}
