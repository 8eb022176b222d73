/*
 * Presents a swiped gallery of album items inside the scene loaded from the SceneResource path,
 * moving between albums with arrow buttons or swipe gestures. The constructor builds per-index
 * tables of state machine calls and wires input. WithAlbumItems must then be called once to attach
 * the items, pick the starting album and set visibility. Each navigation step unsubscribes input,
 * posts an animation event, waits SwipeDuration, updates _currentAlbumIndex, the arrows and the
 * holders, posts the matching static event and resubscribes. Navigation bounds come from the
 * started album infos, while there are always four holders.
 */
using System;
using System.Threading.Tasks;
using EventBus;
using Monosyne;
using Monosyne.Components;
using Monosyne.Content;
using Monosyne.Ext;
using Monosyne.Scene;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using SF.Common.UI;
using SF.Common.Utils;
using BRITEVEX.Segmentation.API;
using BRITEVEX.SlotoCards.MainGallery.Model;
using BRITEVEX.SlotoCards.MainGallery.UI;
using BRITEVEX.WheelOfStarsV2.Icons.Utils;

namespace BRITEVEX.SlotoCards.MainGallery.UI
{
    [SceneResource("Heroes/Gallery/MainPopup/sceneGalleryContent@.object",
        ScreenConstructor.rootNode, ContentSystem.Scenes.SceneVersion.Four)]
    public class HeroesGalleryAlbumsContentView : UIControlV3
    {
        /// <summary>
        /// Minimum number of album items WithAlbumItems accepts. It matches the four holders, so
        /// items past the fourth are never attached.
        /// </summary>
        private const int AlbumsCount = 4;

        /// <summary>
        /// Wait passed to GameTimer.Wait after each swipe animation event; input stays unsubscribed
        /// for this whole time.
        /// </summary>
        private const int SwipeDuration = 1400;

        /// <summary>
        /// Items attached to the holders by index, so item i sits in holder i.
        /// </summary>
        private GalleryAlbumItem[] _albumItems;

        /// <summary>
        /// Albums the view can navigate. Its length, not AlbumsCount, sets the first and last
        /// bounds and the arrow visibility.
        /// </summary>
        private AlbumInfo[] _startedAlbumInfos;

        private readonly ContainerNode[] _albumHolders;

        /// <summary>
        /// Indexed by album 0 to 3. Posts the event that places the area on that album when the
        /// view first shows it.
        /// </summary>
        private readonly Action[] _appearPositionAction;

        /// <summary>
        /// Indexed by album 0 to 3. Posted after each swipe to settle the area on the new album.
        /// </summary>
        private readonly Action[] _initialPositionAction;

        /// <summary>
        /// Three entries indexed by the destination album after a left move, so animLeft0 runs when
        /// going from album 1 to album 0.
        /// </summary>
        private readonly Action[] _leftBtnClickAction;

        /// <summary>
        /// Three entries indexed by the source album before a right move, so animRight0 runs when
        /// going from album 0 to album 1.
        /// </summary>
        private readonly Action[] _rightBtnClickAction;

        /// <summary>
        /// Queried each time the timer is refreshed to check whether the ClanCupsAlbum segment is
        /// enabled.
        /// </summary>
        private readonly IFeatureProvider _featureProvider;

        private readonly IDisposable _eventBusSubscription;

        /// <summary>
        /// Index of the centred album into both _startedAlbumInfos and _albumItems. Only
        /// WithAlbumItems and the two click handlers change it.
        /// </summary>
        private int _currentAlbumIndex;

        /// <summary>
        /// Scene nodes filled by InitializeComponents from the scene's ids.
        /// </summary>
        public WidgetNode _albumArea;
        public ContainerNode _arrows;
        public ControlNode _fireLight;
        public ContainerNode _heroesAlbum3Holder;
        public ContainerNode _heroesAlbum1Holder;
        public ContainerNode _albumHolder3;
        public ContainerNode _albumHolder1;
        public ControlNode _countdownClanAlbum;
        public ContainerNode _albumHolder2;
        public ContainerNode _heroesAlbum4Holder;
        public ContainerNode _albumHolder4;
        public ButtonNode _btn_ShowMe;
        public ButtonNode _rightBtn;
        public ButtonNode _leftBtn;
        public MultilineBitmapTextNode _timer_txt;
        public ControlNode _rightBtnbtnType;
        public ControlNode _leftBtnbtnType;

        public event Action TutorialClicked;

        public ContainerNode Node => this;

        private bool IsFirstAlbum => _currentAlbumIndex == 0;

        private bool IsLastAlbum => _currentAlbumIndex == _startedAlbumInfos.Length - 1;

        private bool IsSingleAlbum => _startedAlbumInfos.Length == 1;

        public HeroesGalleryAlbumsContentView(
            ContainerNode rootNode,
            IHierarchicContentManager contentManager,
            IFeatureProvider featureProvider,
            IEventBusService eventBus
        ) : base(rootNode, contentManager)
        {
            // The empty default handler lets ShowMeBtnOnClicked raise the event without a null
            // check.
            TutorialClicked = delegate
            {
            };

            // The constructor reads the holder fields, so InitializeComponents must already have
            // filled them. Index i of this array is the holder for album i.
            _albumHolders = new[]
            {
                _albumHolder1,
                _albumHolder2,
                _albumHolder3,
                _albumHolder4
            };

            // Buttons and swipes are wired here. They are unsubscribed only while a swipe
            // animation runs and in Dispose.
            SubscribeSwiping();

            _btn_ShowMe.Clicked += ShowMeBtnOnClicked;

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

            _appearPositionAction = new Action[]
            {
                AlbumArea_AlbumAppear0,
                AlbumArea_AlbumAppear1,
                AlbumArea_AlbumAppear2,
                AlbumArea_AlbumAppear3
            };

            _initialPositionAction = new Action[]
            {
                AlbumArea_AlbumStatic0,
                AlbumArea_AlbumStatic1,
                AlbumArea_AlbumStatic2,
                AlbumArea_AlbumStatic3
            };

            _featureProvider = featureProvider;

            (_btn_ShowMe.Parent as ContainerNode)
                ?.RemoveChild(_btn_ShowMe, ComponentRemoveMode.Release);
        }

        /// <summary>
        /// Must be called once before any navigation, touch toggle or Dispose, since those read
        /// _albumItems and _startedAlbumInfos. Returns this for chaining.
        /// </summary>
        public HeroesGalleryAlbumsContentView WithAlbumItems(
            GalleryAlbumItem[] albumItems,
            AlbumInfo[] albums,
            int initialAlbumIndex
        )
        {
            // Fewer than four items would leave a holder without a child. The albums array is not
            // checked here.
            if (albumItems.Length < AlbumsCount)
            {
                throw new ArgumentException("Should set more album.");
            }

            _albumItems = albumItems;
            _currentAlbumIndex = initialAlbumIndex;
            _startedAlbumInfos = albums;

            // initialAlbumIndex must be 0 to 3 for this table. For example, 2 posts albumAppear2.
            _appearPositionAction[initialAlbumIndex]();

            // Pairs holder i with item i for i from 0 to 3.
            _albumHolders
                .Each((holder, index) => holder.AddChild(albumItems[index]));

            // Runs after _startedAlbumInfos is set, because the bound checks read its length.
            UpdateButtonsVisibility();
            UpdateAlbumHoldersState(initialAlbumIndex);

            return this;
        }

        /// <summary>
        /// Acts only on the item at _currentAlbumIndex; other albums keep their touch state.
        /// </summary>
        public void SetTouchableForCenteredAlbum(bool enable)
        {
            if (enable)
            {
                _albumItems[_currentAlbumIndex].EnableTouch();
            }
            else
            {
                _albumItems[_currentAlbumIndex].DisableTouch();
            }
        }

        protected override void Dispose(bool disposing)
        {
            // Input is removed before the items are disposed, so no click or swipe reaches a
            // released item.
            UnsubscribeSwiping();

            _albumArea.TouchEvent -= OnTouchEvent;

            // Disposes the four items attached by WithAlbumItems, matched by index.
            _albumHolders
                .Each((holder, index) =>
                    holder.RemoveChild(_albumItems[index], ComponentRemoveMode.Dispose)
                );

            _eventBusSubscription?.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Moving right first refreshes the timer for the next album, then plays the swipe from the
        /// current index before raising it. For example, from album 1 it targets album 2's timer,
        /// posts animRight1, waits, sets the index to 2, shows holder 2 and posts albumStatic2.
        /// </summary>
        private async void RightBtnOnClicked()
        {
            if (IsLastAlbum)
            {
                return;
            }

            // Input stays off for the whole animation, so a second click or swipe cannot change
            // the index mid-swipe.
            UnsubscribeSwiping();

            // This runs before the index is raised, so it targets the next album explicitly.
            UpdateAlbumExpirationTimer(_currentAlbumIndex + 1);

            await SwipeRight(_currentAlbumIndex);

            _currentAlbumIndex++;

            UpdateButtonsVisibility();
            UpdateAlbumHoldersState(_currentAlbumIndex);

            // After a right move the index here is 1 to 3, within the four-entry table.
            _initialPositionAction[_currentAlbumIndex]?.Invoke();

            SubscribeSwiping();
        }

        /// <summary>
        /// Moving left lowers the index first, so the timer, animation and static event all use the
        /// destination. For example, from album 2 it posts animLeft1 and then albumStatic1.
        /// </summary>
        private async void LeftBtnOnClicked()
        {
            if (IsFirstAlbum)
            {
                return;
            }

            _currentAlbumIndex--;

            UnsubscribeSwiping();

            UpdateAlbumExpirationTimer(_currentAlbumIndex);

            await SwipeLeft(_currentAlbumIndex);

            UpdateButtonsVisibility();
            UpdateAlbumHoldersState(_currentAlbumIndex);

            _initialPositionAction[_currentAlbumIndex]?.Invoke();

            SubscribeSwiping();
        }

        private void ShowMeBtnOnClicked()
        {
            TutorialClicked();
        }

        /// <summary>
        /// With two albums, index 0 shows only the right arrow and index 1 only the left; a single
        /// album hides both.
        /// </summary>
        private void UpdateButtonsVisibility()
        {
            if (IsSingleAlbum)
            {
                _leftBtn.Hidden = true;
                _rightBtn.Hidden = true;
                return;
            }

            if (IsFirstAlbum)
            {
                _leftBtn.Hidden = true;
                _rightBtn.Hidden = false;
            }
            else if (IsLastAlbum)
            {
                _leftBtn.Hidden = false;
                _rightBtn.Hidden = true;
            }
            else
            {
                _leftBtn.Hidden = false;
                _rightBtn.Hidden = false;
            }
        }

        /// <summary>
        /// Hides every holder and then shows the one at index. An index of 4 or more leaves all
        /// four hidden.
        /// </summary>
        private void UpdateAlbumHoldersState(
            int index
        )
        {
            _albumHolders
                .Each(a => a.Hidden = true);

            if (index >= _albumHolders.Length)
            {
                return;
            }

            _albumHolders[index]
                .Hidden = false;
        }

        /// <summary>
        /// Shows the countdown and binds _timer_txt to that album's item only when the
        /// ClanCupsAlbum segment is enabled and the album's state carries the Opened flag.
        /// Otherwise it hides the countdown.
        /// </summary>
        private void UpdateAlbumExpirationTimer(
            int index
        )
        {
            if (_featureProvider.IsSegmentIdEnabled(GameFeature.ClanCupsAlbum) &&
                _startedAlbumInfos[index].State.HasFlag(AlbumInfoStates.Opened)
            )
            {
                CountdownClanAlbum_ShowCountdownClanAlbum();

                _albumItems[index].WithTimerNode(_timer_txt);
            }
            else
            {
                CountdownClanAlbum_HideCountdownClanAlbum();
            }
        }

        /// <summary>
        /// A leftward swipe brings in the next album and a rightward one the previous, like the
        /// arrows. Any swipe event is accepted, including other directions, while non-swipe touch
        /// events pass on unaccepted.
        /// </summary>
        private void OnTouchEvent(WidgetNode widget, Monosyne.Events.AbstractTouchEvent e)
        {
            if (e is Monosyne.Events.SwipeEvent se)
            {
                switch (se.Direction)
                {
                    case Monosyne.Input.SwipeDirection.Left:
                        RightBtnOnClicked();
                        break;

                    case Monosyne.Input.SwipeDirection.Right:
                        LeftBtnOnClicked();
                        break;
                }

                e.Accept();
            }
        }

        /// <summary>
        /// Posts the left animation for the destination index. Completes once SwipeDuration has
        /// elapsed on GameTimer with FramePulse.
        /// </summary>
        private async Task SwipeLeft(
            int index
        )
        {
            _leftBtnClickAction[index]?.Invoke();
            await GameTimer.Wait(SwipeDuration, FramePulse);
        }

        /// <summary>
        /// Posts the right animation for the source index, then waits SwipeDuration the same way.
        /// </summary>
        private async Task SwipeRight(
            int index
        )
        {
            _rightBtnClickAction[index]?.Invoke();
            await GameTimer.Wait(SwipeDuration, FramePulse);
        }

        /// <summary>
        /// Must stay paired with UnsubscribeSwiping; subscribing twice would run each handler twice
        /// per click.
        /// </summary>
        private void SubscribeSwiping()
        {
            _rightBtn.Clicked += RightBtnOnClicked;
            _leftBtn.Clicked += LeftBtnOnClicked;
            _albumArea.TouchEvent += OnTouchEvent;
        }

        private void UnsubscribeSwiping()
        {
            _rightBtn.Clicked -= RightBtnOnClicked;
            _leftBtn.Clicked -= LeftBtnOnClicked;
            _albumArea.TouchEvent -= OnTouchEvent;
        }

        #region StateMachineInvokeMethods
        /// <summary>
        /// Each method below posts one named event to a node's state machine. The strings must
        /// match the event names defined in the scene.
        /// </summary>
        public void AlbumArea_AlbumStatic0()
        {
            _albumArea.PostStateMachineEvent("albumStatic0");
        }

        public void AlbumArea_AnimRight0()
        {
            _albumArea.PostStateMachineEvent("animRight0");
        }

        public void AlbumArea_AlbumStatic1()
        {
            _albumArea.PostStateMachineEvent("albumStatic1");
        }

        public void AlbumArea_AnimRight1()
        {
            _albumArea.PostStateMachineEvent("animRight1");
        }

        public void AlbumArea_AlbumStatic2()
        {
            _albumArea.PostStateMachineEvent("albumStatic2");
        }

        public void AlbumArea_AnimRight2()
        {
            _albumArea.PostStateMachineEvent("animRight2");
        }

        public void AlbumArea_AlbumStatic3()
        {
            _albumArea.PostStateMachineEvent("albumStatic3");
        }

        public void AlbumArea_AnimLeft2()
        {
            _albumArea.PostStateMachineEvent("animLeft2");
        }

        public void AlbumArea_AnimLeft1()
        {
            _albumArea.PostStateMachineEvent("animLeft1");
        }

        public void AlbumArea_AnimLeft0()
        {
            _albumArea.PostStateMachineEvent("animLeft0");
        }

        public void AlbumArea_AlbumAppear0()
        {
            _albumArea.PostStateMachineEvent("albumAppear0");
        }

        public void AlbumArea_AlbumAppear1()
        {
            _albumArea.PostStateMachineEvent("albumAppear1");
        }

        public void AlbumArea_AlbumAppear2()
        {
            _albumArea.PostStateMachineEvent("albumAppear2");
        }

        public void AlbumArea_AlbumAppear3()
        {
            _albumArea.PostStateMachineEvent("albumAppear3");
        }

        public void FireLight_ShowFireLight()
        {
            _fireLight.PostStateMachineEvent("showFireLight");
        }

        public void FireLight_HideFireLight()
        {
            _fireLight.PostStateMachineEvent("hideFireLight");
        }

        public void CountdownClanAlbum_HideCountdownClanAlbum()
        {
            _countdownClanAlbum.PostStateMachineEvent("hideCountdownClanAlbum");
        }

        public void CountdownClanAlbum_ShowCountdownClanAlbum()
        {
            _countdownClanAlbum.PostStateMachineEvent("showCountdownClanAlbum");
        }

        public void Btn_ShowMe_NoSoundHover()
        {
            _btn_ShowMe.PostStateMachineEvent("noSoundHover");
        }

        public void Btn_ShowMe_YesSoundHover()
        {
            _btn_ShowMe.PostStateMachineEvent("yesSoundHover");
        }

        public void Btn_ShowMe_Up()
        {
            _btn_ShowMe.PostStateMachineEvent("up");
        }

        public void RightBtn_NoSoundHover()
        {
            _rightBtn.PostStateMachineEvent("noSoundHover");
        }

        public void RightBtn_YesSoundHover()
        {
            _rightBtn.PostStateMachineEvent("yesSoundHover");
        }

        public void RightBtn_Up()
        {
            _rightBtn.PostStateMachineEvent("up");
        }

        /// <summary>
        /// Selects the right arrow's look for an album by event name. The left arrow has a matching
        /// set below.
        /// </summary>
        public void RightBtnbtnType_ArrowAlbum1()
        {
            _rightBtnbtnType.PostStateMachineEvent("arrowAlbum1");
        }

        public void RightBtnbtnType_ArrowAlbum2()
        {
            _rightBtnbtnType.PostStateMachineEvent("arrowAlbum2");
        }

        public void RightBtnbtnType_ArrowAlbum3()
        {
            _rightBtnbtnType.PostStateMachineEvent("arrowAlbum3");
        }

        public void RightBtnbtnType_ArrowAlbum4()
        {
            _rightBtnbtnType.PostStateMachineEvent("arrowAlbum4");
        }

        public void LeftBtn_NoSoundHover()
        {
            _leftBtn.PostStateMachineEvent("noSoundHover");
        }

        public void LeftBtn_YesSoundHover()
        {
            _leftBtn.PostStateMachineEvent("yesSoundHover");
        }

        public void LeftBtn_Up()
        {
            _leftBtn.PostStateMachineEvent("up");
        }

        public void LeftBtnbtnType_ArrowAlbum1()
        {
            _leftBtnbtnType.PostStateMachineEvent("arrowAlbum1");
        }

        public void LeftBtnbtnType_ArrowAlbum2()
        {
            _leftBtnbtnType.PostStateMachineEvent("arrowAlbum2");
        }

        public void LeftBtnbtnType_ArrowAlbum3()
        {
            _leftBtnbtnType.PostStateMachineEvent("arrowAlbum3");
        }

        public void LeftBtnbtnType_ArrowAlbum4()
        {
            _leftBtnbtnType.PostStateMachineEvent("arrowAlbum4");
        }
        #endregion

        #region InitializeFields
        /// <summary>
        /// The lookups are nested, so their order matters: albumArea and arrows come first, then
        /// their children such as the buttons and countdown, then each button's btnType and the
        /// countdown's timer_txt.
        /// </summary>
        protected override void InitializeComponents()
        {
            _albumArea = _sceneObject.FindById<WidgetNode>("albumArea");
            _arrows = _sceneObject.FindById<ContainerNode>("arrows");
            _fireLight = _albumArea.FindById<ControlNode>("fireLight");
            _heroesAlbum3Holder = _albumArea.FindById<ContainerNode>("heroesAlbum3Holder");
            _heroesAlbum1Holder = _albumArea.FindById<ContainerNode>("heroesAlbum1Holder");
            _albumHolder3 = _albumArea.FindById<ContainerNode>("albumHolder3");
            _albumHolder1 = _albumArea.FindById<ContainerNode>("albumHolder1");
            _countdownClanAlbum = _albumArea.FindById<ControlNode>("countdownClanAlbum");
            _albumHolder2 = _albumArea.FindById<ContainerNode>("albumHolder2");
            _heroesAlbum4Holder = _albumArea.FindById<ContainerNode>("heroesAlbum4Holder");
            _albumHolder4 = _albumArea.FindById<ContainerNode>("albumHolder4");
            _btn_ShowMe = _albumArea.FindById<ButtonNode>("btn_ShowMe");
            _rightBtn = _arrows.FindById<ButtonNode>("rightBtn");
            _leftBtn = _arrows.FindById<ButtonNode>("leftBtn");
            _timer_txt = _countdownClanAlbum.FindById<MultilineBitmapTextNode>("timer_txt");
            _rightBtnbtnType = _rightBtn.FindById<ControlNode>("btnType");
            _leftBtnbtnType = _leftBtn.FindById<ControlNode>("btnType");
            base.InitializeComponents();
        }
        #endregion
    }
}
