/*
 * Shows the album screen as a popup and acts as its sets, background and info views. The base
 * setup must fill the scene fields in InitializeComponents before the constructor body runs,
 * because the constructor builds the header, starter kit, menu and indication child views into
 * those placeholders. Three web image nodes load the cover and backgrounds, and each completes a
 * pending task source when its Loaded event fires. SetSets creates a horizontal table of set items
 * once, lays them out on a circle and scrolls three columns in. When the album scene raises
 * "finishedOpenAnim", the table scrolls back to zero over 1500 ms, and each scroll reports its
 * position as a fraction of the content width through PositionChanged.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using ContentSystem.Scenes;
using Monosyne;
using Monosyne.Actions.Interval;
using Monosyne.Components;
using Monosyne.Content;
using Monosyne.Events;
using Monosyne.Events.Filters;
using Monosyne.Ext;
using Monosyne.MVC;
using Monosyne.Scene;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Layout;
using Monosyne.Scene.V3.Widgets;
using Monosyne.Utils;
using SF.Common;
using SF.Common.Network;
using SF.Common.UI;
using SF.Common.UI.Controls.V3;
using SF.Common.UI.ModelView;
using SF.Common.Utils;
using SF.Common.View;
using BRITEVEX.CommonViews.Scroll.Factory;
using BRITEVEX.SlotoCardsV2.Album.Album.Indications.AceMachine.View;
using BRITEVEX.SlotoCardsV2.Album.Album.Indications.Common.View;
using BRITEVEX.SlotoCardsV2.Album.Album.Indications.Common.ViewData;
using BRITEVEX.SlotoCardsV2.Album.Album.Indications.WOS.View;
using BRITEVEX.SlotoCardsV2.Album.Common.Model;
using BRITEVEX.SlotoCardsV2.Album.Common.View.AlbumSkin.Skins;
using BRITEVEX.SlotoCardsV2.Album.Common.View.CircleLayout;
using BRITEVEX.Viper.Extensions;
using MarginSize = BRITEVEX.SlotoCardsV2.Album.Album.View.AlbumSetItemMargin.MarginSize;

namespace BRITEVEX.SlotoCardsV2.Album.Album.View
{
    /// <summary>
    /// The scene file is picked from this list of alternatives. The header and WoS indication child
    /// views are also picked by index from their own lists, using the skin's AlbumSceneIndex and
    /// WosSceneIndex.
    /// </summary>
    [MultiSceneResource(SceneVersion.v83, new[]
    {
        "SlotoCardsVer2/Album/sceneSCAlbum@.object",
        "SlotoCardsVer2/Album13/sceneSCAlbum@.object",
        "SlotoCardsVer2/Album15/sceneSCAlbum@.object",
        "SlotoCardsVer2/Album16/sceneSCAlbum@.object",
        "SlotoCardsVer2/Album18/sceneSCAlbum@.object",
        "SlotoCardsVer2/Album20/sceneSCAlbum@.object",
        "SlotoCardsVer2/Album22/sceneSCAlbum@.object",
        "SlotoCardsVer2/Album23/sceneSCAlbum@.object",
        "SlotoCardsVer2/Album25/sceneSCAlbum@.object",
        "SlotoCardsVer2/Album26/sceneSCAlbum@.object",
        "SlotoCardsVer2/Album28/sceneSCAlbum@.object",
        "SlotoCardsVer2/Album30/sceneSCAlbum@.object"
    })]
    [SceneResource("SlotoCardsVer2/Album/sceneSCAlbum@.object", ScreenConstructor.MultiSceneResource, SceneVersion.v83)]
    public class AlbumView : PopupV3<Unit>, IAlbumView, IAlbumBgView, IAlbumInfoView, IAlbumSetsView
    {
        private readonly AlbumMenuView _menuView;

        private readonly AlbumHeaderView _headerView;
        private readonly IUIFactory _uiFactory;
        // Cover image node, placed under _albumTitlePage; its Loaded event completes _coverTcs.
        private readonly WebImageNode _coverImage;
        // Background image nodes; on load each one moves its scene control to the "dynamic" state
        // before completing its task source.
        private readonly WebImageNode _primaryBgImage;
        private readonly WebImageNode _secondaryBgImage;
        private readonly IAlbumSkin _albumSkin;
        // Pending-load task sources, null until the matching Set method first runs; a source is
        // replaced only after its task has completed.
        private TaskCompletionSource<Unit> _coverTcs;
        private TaskCompletionSource<Unit> _primaryBgTcs;
        private TaskCompletionSource<Unit> _secondaryBgTcs;
        private ContainerNode _cardsPlace2;
        private ContainerNode _cardsPlace3;
        private ContainerNode _aceCardPlaceholder;
        // Holds the indication items that receive the entering, set-open and set-close animation
        // calls.
        private IndicationsContainer _bottomRightContainer;

        private AlbumStarterKitView _albumStarterKitView;

        public AlbumView(ContainerNode rootNode, IHierarchicContentManager contentManager, IUIFactory uiFactory,
            IWebImageLoader webImageLoader, IAlbumSetsBindingFactory bindingFactory, IAlbumSkin albumSkin) : base(
            rootNode, contentManager)
        {
            // _rightBtnsPlaceholder is assigned only in InitializeComponents, so that lookup must
            // already have run when the constructor body starts.
            _bottomRightContainer = new IndicationsContainer(_rightBtnsPlaceholder, uiFactory);
            // Filled by the table binding callback in SetSets as item views are created; it stays
            // empty until then.
            _setItems = new List<AlbumSetItemContainerView>();

            // _uiFactory and _albumSkin must be set before InitializeIndications, which uses both.
            _uiFactory = uiFactory;
            _albumSkin = albumSkin;
            HandleCloseButton(_closeBtn);
            // The header comes from the scene chosen by the skin's AlbumSceneIndex rather than
            // from the default resource.
            _headerView = uiFactory.Create<AlbumHeaderView, MultiSceneResourceAttribute>(true, _albumSkin.AlbumSceneIndex);
            _headerPlace.AddChild(_headerView);
            _albumStarterKitView = _uiFactory.CreateAndInitialize<AlbumStarterKitView>();
            _starterKitPlace.AddChild(_albumStarterKitView);

            _menuView = _uiFactory.CreateAndInitialize<AlbumMenuView>();
            _infoPlace.AddChild(_menuView);

            _circleLayout = new CircleLayout(FramePulse);

            // Each image node goes under its scene holder, so a loaded picture shows where the
            // scene placed the holder.
            _coverImage = new WebImageNode(Game, webImageLoader, true) { SuppressEarlyClean = true };
            _albumTitlePage.AddChild(_coverImage);
            _primaryBgImage = new WebImageNode(Game, webImageLoader, true) { SuppressEarlyClean = true };
            _backgroundPrimaryHolder.AddChild(_primaryBgImage);
            _secondaryBgImage = new WebImageNode(Game, webImageLoader, true) { SuppressEarlyClean = true };
            _backgroundSecondaryHolder.AddChild(_secondaryBgImage);
            // The null check covers a Loaded event before SetCover has ever run. TrySetResult
            // makes a second Loaded event on an already completed source a no-op.
            _coverImage.Loaded += b => _coverTcs?.TrySetResult(Unit.Nothing);
            // The primary background is reset to "default" in SetPrimaryBg and switched to
            // "dynamic" here once its image has arrived.
            _primaryBgImage.Loaded += b =>
            {
                ImageBackgroundPrimary_Dynamic();
                _primaryBgTcs?.TrySetResult(Unit.Nothing);
            };
            _secondaryBgImage.Loaded += b =>
            {
                ImageBackgroundSecondary_Dynamic();
                _secondaryBgTcs?.TrySetResult(Unit.Nothing);
            };
            _bindingFactory = bindingFactory;

            // The spine starts in its looping state as soon as the view is built.
            AlbumOpenedSpine_AnimationRepeat();
            InitializeIndications();
            // Ties the end of the album open animation to the scroll-back of the sets table.
            // PlayScrollingAnimation reads _tableNode, so SetSets must have created the table
            // before this event fires.
            _album.EventFilters.Add(
                new EventFilterByEventName("finishedOpenAnim", (Action) PlayScrollingAnimation));
        }

        // The header shiny-animation handlers are attached here and detached in Dispose.
        protected override void OnInitialize()
        {
            base.OnInitialize();
            SubscribeSets();
        }

        // Detaching from the parent and disposing the circle layout happen only on an explicit
        // dispose. Unsubscribing from the header runs on both paths.
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                this.DetachFromParent();
                _circleLayout.Dispose();
            }

            UnsubscribeSets();
            base.Dispose(disposing);
        }

        public IAlbumSetsView SetsView => this;
        public IAlbumHeaderView HeaderView => _headerView;
        public IAlbumBgView BackgroundView => this;
        public IAlbumInfoView InfoView => this;

        public IAlbumMenuView MenuView => _menuView;
        public IAlbumStarterKitView StarterKitView => _albumStarterKitView;

        // Each indication item plays its own entering animation before the album open sequence
        // starts.
        public void PlayEnteringAnimation()
        {
            _bottomRightContainer.Items.Each(i => i.PlayEnteringAnimation());
            Album_ShowOpenAlbum();
        }

        // Completes only after the album state machine emits "finishedShowOpenArchive", so a
        // caller can await the end of the archive animation. Album_ShowOpenArchive posts the same
        // event without waiting.
        public async Task<Unit> PlayAlbumCompletionAnimation()
        {
            _album.StateMachine.SendEvent(new ParamEvent<string>("ShowOpenArchive"));
            await _album.PostStateMachineEventAsync("finishedShowOpenArchive");
            return Unit.Nothing;
        }

        #region ScenarioBlock

        // Each method in this block posts one named event to one scene control's state machine.
        // The names must match states defined in the scene file.
        public void Album_HideAlbum()
        {
            _album.PostStateMachineEvent("HideAlbum");
        }

        public void Album_ShowOpenAlbum()
        {
            _album.PostStateMachineEvent("ShowOpenAlbum");
        }

        public void Album_ShowOpenSet()
        {
            _album.PostStateMachineEvent("ShowOpenSet");
        }

        public void Album_ShowCloseSet()
        {
            _album.PostStateMachineEvent("ShowCloseSet");
        }

        public void Album_ShowOpenArchive()
        {
            _album.PostStateMachineEvent("ShowOpenArchive");
        }

        // Called from the primary image Loaded handler once a picture has arrived.
        public void ImageBackgroundPrimary_Dynamic()
        {
            _imageBackgroundPrimary.PostStateMachineEvent("dynamic");
        }

        // Called at the start of SetPrimaryBg, before a new image is requested.
        public void ImageBackgroundPrimary_Default()
        {
            _imageBackgroundPrimary.PostStateMachineEvent("default");
        }

        public void ImageBackgroundSecondary_Dynamic()
        {
            _imageBackgroundSecondary.PostStateMachineEvent("dynamic");
        }

        public void ImageBackgroundSecondary_Default()
        {
            _imageBackgroundSecondary.PostStateMachineEvent("default");
        }

        public void AlbumOpenedSpine_Default()
        {
            _albumOpenedSpine.PostStateMachineEvent("default");
        }

        public void AlbumOpenedSpine_Animation2()
        {
            _albumOpenedSpine.PostStateMachineEvent("animation2");
        }

        public void AlbumOpenedSpine_Animation3()
        {
            _albumOpenedSpine.PostStateMachineEvent("animation3");
        }

        public void AlbumOpenedSpine_Animation4()
        {
            _albumOpenedSpine.PostStateMachineEvent("animation4");
        }

        public void AlbumOpenedSpine_Animation()
        {
            _albumOpenedSpine.PostStateMachineEvent("animation");
        }

        // Used by the constructor. PlaySetClosedAnim posts the same "default" and
        // "animation_repeat" events directly to return the spine to its loop.
        public void AlbumOpenedSpine_AnimationRepeat()
        {
            _albumOpenedSpine.PostStateMachineEvent("animation_repeat");
        }

        public void AlbumOpenedSpine_Animation2Repeat()
        {
            _albumOpenedSpine.PostStateMachineEvent("animation2_repeat");
        }

        public void AlbumOpenedSpine_Animation3Repeat()
        {
            _albumOpenedSpine.PostStateMachineEvent("animation3_repeat");
        }

        public void AlbumOpenedSpine_Animation4Repeat()
        {
            _albumOpenedSpine.PostStateMachineEvent("animation4_repeat");
        }

        public void SweepBtn_right_Up()
        {
            _sweepBtn_right.PostStateMachineEvent("up");
        }

        public void SweepBtn_left_Up()
        {
            _sweepBtn_left.PostStateMachineEvent("up");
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

        public void IntroSoundOpenAlbum_Off()
        {
            _introSoundOpenAlbum.PostStateMachineEvent("off");
        }

        public void IntroSoundOpenAlbum_Play()
        {
            _introSoundOpenAlbum.PostStateMachineEvent("play");
        }

        public void IntroSoundOpenAlbum_Sound()
        {
            _introSoundOpenAlbum.PostStateMachineEvent("sound");
        }

        #endregion

        // Public scene nodes, all assigned by id in InitializeComponents.
        public ControlNode _album;

        public ControlNode _introSoundOpenAlbum;

        public ControlNode _imageBackgroundPrimary;

        public ProgressBarNode _bGAlbumProgressBar;

        public ControlNode _imageBackgroundSecondary;

        public ControlNode _albumOpenedSpine;

        public ContainerNode _albumTitlePage;

        public ButtonNode _sweepBtn_right;

        public ButtonNode _sweepBtn_left;

        public ContainerNode _placeSetsContainer;

        public ContainerNode _circleRadius;

        public ContainerNode _circleTop;

        public ContainerNode _albumProgressPlace;

        public LinearLayoutGroupNode _rightBtnsPlaceholder;

        public ContainerNode _woSPlace;

        public ContainerNode _aceGamePlace;

        public ContainerNode _albumTimerPlace;

        public ButtonNode _closeBtn;

        public ContainerNode _headerPlace;

        public ContainerNode _starterKitPlace;

        public ContainerNode _infoPlace;

        public ContainerNode _backgroundPrimaryHolder;

        public ContainerNode _backgroundSecondaryHolder;

        public ContainerNode _root;

        public TexturedMeshNode _shaddd;

        public TexturedSkinnerNode _clasp_01;

        public TexturedSkinnerNode _clasp_02;

        public TexturedSkinnerNode _book_all;

        public LinearLayoutGroupNode _placeSetsItem;

        // Collects every node with the id "page" under the spine, not only the first.
        public IReadOnlyCollection<TexturedSkinnerNode> _albumOpenedSpinepage;

        // The bone fields form nested chains under _bone27, with each bone found inside the one
        // before it.
        public ContainerNode _bone27;

        public ContainerNode _bone;

        public ContainerNode _bone5;

        public ContainerNode _bone12;

        public ContainerNode _bone19;

        public ContainerNode _bone28;

        public ContainerNode _bone30;

        public ContainerNode _bone37;

        public ContainerNode _bone44;

        public ContainerNode _bone2;

        public ContainerNode _bone6;

        public ContainerNode _bone13;

        public ContainerNode _bone20;

        public ContainerNode _bone29;

        public ContainerNode _bone31;

        public ContainerNode _bone38;

        public ContainerNode _bone45;

        public ContainerNode _bone3;

        public ContainerNode _bone7;

        public ContainerNode _bone14;

        public ContainerNode _bone21;

        public ContainerNode _bone32;

        public ContainerNode _bone39;

        public ContainerNode _bone46;

        public ContainerNode _bone4;

        public ContainerNode _bone15;

        public ContainerNode _bone22;

        public ContainerNode _bone33;

        public ContainerNode _bone40;

        public ContainerNode _bone47;

        public ContainerNode _bone16;

        public ContainerNode _bone23;

        public ContainerNode _bone34;

        public ContainerNode _bone41;

        public ContainerNode _bone48;

        public ContainerNode _bone17;

        public ContainerNode _bone24;

        public ContainerNode _bone35;

        public ContainerNode _bone42;

        public ContainerNode _bone49;

        public ContainerNode _bone18;

        public ContainerNode _bone25;

        public ContainerNode _bone36;

        public ContainerNode _bone43;

        public ContainerNode _bone50;

        public ContainerNode _bone26;

        public ContainerNode _bone51;

        // Finds every scene node by id. The order matters because most lookups search inside a
        // node found a few lines earlier, so a parent must be assigned before its children.
        protected override void InitializeComponents()
        {
            _album = _sceneObject.FindById<ControlNode>("Album");
            _introSoundOpenAlbum = _sceneObject.FindById<ControlNode>("IntroSoundOpenAlbum");
            // From here, lookups are scoped to the Album control rather than the whole scene
            // object.
            _imageBackgroundPrimary = _album.FindById<ControlNode>("imageBackgroundPrimary");
            _bGAlbumProgressBar = _album.FindById<ProgressBarNode>("BGAlbumProgressBar");
            _imageBackgroundSecondary = _album.FindById<ControlNode>("imageBackgroundSecondary");
            _albumOpenedSpine = _album.FindById<ControlNode>("AlbumOpenedSpine");
            _albumTitlePage = _album.FindById<ContainerNode>("albumTitlePage");
            _sweepBtn_right = _album.FindById<ButtonNode>("sweepBtn_right");
            _sweepBtn_left = _album.FindById<ButtonNode>("sweepBtn_left");
            _placeSetsContainer = _album.FindById<ContainerNode>("placeSetsContainer");
            _circleRadius = _album.FindById<ContainerNode>("CircleRadius");
            _circleTop = _album.FindById<ContainerNode>("CircleTop");
            _albumProgressPlace = _album.FindById<ContainerNode>("AlbumProgressPlace");
            _rightBtnsPlaceholder = _album.FindById<LinearLayoutGroupNode>("rightBtnsPlaceholder");
            _woSPlace = _album.FindById<ContainerNode>("WoSPlace");
            _aceGamePlace = _album.FindById<ContainerNode>("AceGamePlace");
            _albumTimerPlace = _album.FindById<ContainerNode>("AlbumTimerPlace");
            _closeBtn = _album.FindById<ButtonNode>("CloseBtn");
            _headerPlace = _album.FindById<ContainerNode>("HeaderPlace");
            _starterKitPlace = _album.FindById<ContainerNode>("starterKitPlace");
            _infoPlace = _album.FindById<ContainerNode>("InfoPlace");
            // The two holders are searched inside their own background controls, which must
            // already be found.
            _backgroundPrimaryHolder = _imageBackgroundPrimary.FindById<ContainerNode>("BackgroundPrimaryHolder");
            _backgroundSecondaryHolder = _imageBackgroundSecondary.FindById<ContainerNode>("BackgroundSecondaryHolder");
            _root = _albumOpenedSpine.FindById<ContainerNode>("root");
            _shaddd = _albumOpenedSpine.FindById<TexturedMeshNode>("shaddd");
            _clasp_01 = _albumOpenedSpine.FindById<TexturedSkinnerNode>("clasp_01");
            _clasp_02 = _albumOpenedSpine.FindById<TexturedSkinnerNode>("clasp_02");
            _book_all = _albumOpenedSpine.FindById<TexturedSkinnerNode>("book_all");
            _placeSetsItem = _placeSetsContainer.FindById<LinearLayoutGroupNode>("placeSetsItem");
            _albumOpenedSpinepage = _albumOpenedSpine.FindAllById<TexturedSkinnerNode>("page");
            // _bone27 sits under the spine root, and its eight direct children each start a chain
            // that the lines below follow downward.
            _bone27 = _root.FindById<ContainerNode>("bone27");
            _bone = _bone27.FindById<ContainerNode>("bone");
            _bone5 = _bone27.FindById<ContainerNode>("bone5");
            _bone12 = _bone27.FindById<ContainerNode>("bone12");
            _bone19 = _bone27.FindById<ContainerNode>("bone19");
            _bone28 = _bone27.FindById<ContainerNode>("bone28");
            _bone30 = _bone27.FindById<ContainerNode>("bone30");
            _bone37 = _bone27.FindById<ContainerNode>("bone37");
            _bone44 = _bone27.FindById<ContainerNode>("bone44");
            _bone2 = _bone.FindById<ContainerNode>("bone2");
            _bone6 = _bone5.FindById<ContainerNode>("bone6");
            _bone13 = _bone12.FindById<ContainerNode>("bone13");
            _bone20 = _bone19.FindById<ContainerNode>("bone20");
            _bone29 = _bone28.FindById<ContainerNode>("bone29");
            _bone31 = _bone30.FindById<ContainerNode>("bone31");
            _bone38 = _bone37.FindById<ContainerNode>("bone38");
            _bone45 = _bone44.FindById<ContainerNode>("bone45");
            _bone3 = _bone2.FindById<ContainerNode>("bone3");
            _bone7 = _bone6.FindById<ContainerNode>("bone7");
            _bone14 = _bone13.FindById<ContainerNode>("bone14");
            _bone21 = _bone20.FindById<ContainerNode>("bone21");
            _bone32 = _bone31.FindById<ContainerNode>("bone32");
            _bone39 = _bone38.FindById<ContainerNode>("bone39");
            _bone46 = _bone45.FindById<ContainerNode>("bone46");
            _bone4 = _bone3.FindById<ContainerNode>("bone4");
            _bone15 = _bone14.FindById<ContainerNode>("bone15");
            _bone22 = _bone21.FindById<ContainerNode>("bone22");
            _bone33 = _bone32.FindById<ContainerNode>("bone33");
            _bone40 = _bone39.FindById<ContainerNode>("bone40");
            _bone47 = _bone46.FindById<ContainerNode>("bone47");
            _bone16 = _bone15.FindById<ContainerNode>("bone16");
            _bone23 = _bone22.FindById<ContainerNode>("bone23");
            _bone34 = _bone33.FindById<ContainerNode>("bone34");
            _bone41 = _bone40.FindById<ContainerNode>("bone41");
            _bone48 = _bone47.FindById<ContainerNode>("bone48");
            _bone17 = _bone16.FindById<ContainerNode>("bone17");
            _bone24 = _bone23.FindById<ContainerNode>("bone24");
            _bone35 = _bone34.FindById<ContainerNode>("bone35");
            _bone42 = _bone41.FindById<ContainerNode>("bone42");
            _bone49 = _bone48.FindById<ContainerNode>("bone49");
            _bone18 = _bone17.FindById<ContainerNode>("bone18");
            _bone25 = _bone24.FindById<ContainerNode>("bone25");
            _bone36 = _bone35.FindById<ContainerNode>("bone36");
            _bone43 = _bone42.FindById<ContainerNode>("bone43");
            _bone50 = _bone49.FindById<ContainerNode>("bone50");
            _bone26 = _bone25.FindById<ContainerNode>("bone26");
            _bone51 = _bone50.FindById<ContainerNode>("bone51");
            // The base initialization runs only after every field of this class is assigned.
            base.InitializeComponents();
        }

        #region IAlbumBGView

        public Task<Unit> SetCover(string coverUrl)
        {
            // A null or empty URL leaves the current cover untouched and returns a task that is
            // already complete.
            if (string.IsNullOrEmpty(coverUrl)) return Task.FromResult(Unit.Nothing);

            if (_coverTcs == null || _coverTcs.Task.IsCompleted) _coverTcs = new TaskCompletionSource<Unit>();
            // The task completes on the next Loaded event. A call made while an earlier one is
            // still waiting shares its task source.
            _coverImage.Url = coverUrl;
            // For example, if SetCover("a") is still loading when SetCover("b") runs, both callers
            // get the same task, and it completes on the first Loaded event that follows.
            return _coverTcs.Task;
        }

        // Switches the background to "default" first, even when the URL is empty and nothing new
        // will load.
        public Task<Unit> SetPrimaryBg(string primaryBgUrl)
        {
            ImageBackgroundPrimary_Default();
            if (string.IsNullOrEmpty(primaryBgUrl)) return Task.FromResult(Unit.Nothing);

            if (_primaryBgTcs == null || _primaryBgTcs.Task.IsCompleted) _primaryBgTcs = new TaskCompletionSource<Unit>();
            _primaryBgImage.Url = primaryBgUrl;
            return _primaryBgTcs.Task;
        }

        // Works like SetPrimaryBg for the secondary background: the reset runs first, an empty URL
        // returns a completed task, and the task finishes on the next Loaded event.
        public Task<Unit> SetSecondaryBg(string bgUrl)
        {
            ImageBackgroundSecondary_Default();
            if (string.IsNullOrEmpty(bgUrl)) return Task.FromResult(Unit.Nothing);

            if (_secondaryBgTcs == null || _secondaryBgTcs.Task.IsCompleted) _secondaryBgTcs = new TaskCompletionSource<Unit>();
            _secondaryBgImage.Url = bgUrl;
            return _secondaryBgTcs.Task;
        }

        #endregion

        #region Indications

        public IAlbumEndTimerView AlbumFinishTimerView => _endTimerView;
        public IAlbumWosIndicationView WosIndicationView => _wosIndicationView;
        public IAlbumAceIndicationView AceIndicationView => _aceIndicationView;
        public IAlbumProgressIndicationView ProgressIndicationView => _progressIndicationView;
        public IIndicationsContainer BottomRightContainer => _bottomRightContainer;

        private AlbumProgressIndicationView _progressIndicationView;
        private AlbumEndTimerView _endTimerView;
        private AlbumWosIndicationView _wosIndicationView;
        private AlbumAceIndicationView _aceIndicationView;

        // Creates the four indication views and parents each under its scene placeholder. The WoS
        // view comes from the scene picked by the skin's WosSceneIndex.
        private void InitializeIndications()
        {
            _endTimerView = _uiFactory.CreateAndInitialize<AlbumEndTimerView>();
            _albumTimerPlace.AddChild(_endTimerView);
            _wosIndicationView = _uiFactory.Create<AlbumWosIndicationView, MultiSceneResourceAttribute>(true, _albumSkin.WosSceneIndex);
            _woSPlace.AddChild(_wosIndicationView);
            _aceIndicationView = _uiFactory.CreateAndInitialize<AlbumAceIndicationView>();
            _aceGamePlace.AddChild(_aceIndicationView);
            _progressIndicationView = _uiFactory.CreateAndInitialize<AlbumProgressIndicationView>();
            _albumProgressPlace.AddChild(_progressIndicationView);
        }

        #endregion

        // A fixed wait in seconds used by PlaySetOpenAnim. It is not linked to when the scene's
        // open-set animation actually ends.
        private float OpenSetAnimationDuration = 1.5f;

        // Scroll-back duration in milliseconds, applied only when the table uses an interpolating
        // scroll behaviour.
        private const int ScrollingAnimationDuration = 1500;
        // Initial scroll offset in columns. With a column width of 200, SetSets scrolls to x = 600
        // before the open animation scrolls the table back to 0.
        private const int ScrollingAnimationItemsOffset = 3;

        private readonly IAlbumSetsBindingFactory _bindingFactory;
        private readonly List<AlbumSetItemContainerView> _setItems;
        private readonly CircleLayout _circleLayout;
        // Both events start with an empty handler, so they can be raised without a null check.
        public event Action<SetState> SetClicked = state => { };
        public event Action<float> PositionChanged = a => { };

        #region ShinableAnimation

        // Called from OnInitialize; the shiny header events toggle the shinable state of the set
        // items.
        public void SubscribeSets()
        {
            _headerView.OnShinyHeaderAnimationEnded += OnShinyHeaderAnimationEnded;
            _headerView.OnShinyHeaderAnimationStarted += OnShinyHeaderAnimationStarted;
        }

        public void UnsubscribeSets()
        {
            _headerView.OnShinyHeaderAnimationEnded -= OnShinyHeaderAnimationEnded;
            _headerView.OnShinyHeaderAnimationStarted -= OnShinyHeaderAnimationStarted;
        }

        // Null until the first SetSets call, which creates it exactly once.
        private TableNode _tableNode;

        #endregion

        #region ISetsComponent

        // Combines the position of the parent of _placeSetsItem with the item size measured from a
        // temporary set item view.
        public Rectangle GetSetItemRect()
        {
            var size = GetDefaultScrollItemSize();
            return new Rectangle(_placeSetsItem.Parent.TransformModel.Position, size);
        }

        public Vector2D GetSetItemScale()
        {
            return _placeSetsContainer.Parent.TransformModel.Scale;
        }

        // Only the first call creates the binding and table, sized to that call's set count. Later
        // calls reuse both and only replace the data model.
        public async Task SetSets(AlbumSetsViewData viewData)
        {
            if (_tableNode == null)
            {
                var length = viewData.Sets.Count();
                // The creation callback subscribes each new item view's Clicked event and records
                // the view in _setItems; the release callback unsubscribes it.
                var binding = _bindingFactory.CreateBinding(Game, length, view =>
                {
                    view.Clicked += OnSetItemClicked;
                    _setItems.Add(view);
                }, view => view.Clicked -= OnSetItemClicked);
                _tableNode = CreateCardsTable(_placeSetsItem, binding, length);
            }

            // The leading margin is 5% wider than a column. For example, a width of 200 gives
            // (int)(200 × 1.05) = 210.
            var firstMergin = new Size((int)(_tableNode.DefaultColumnWidth * 1.05f), _tableNode.DefaultRowHeight);
            var marginSize = new Size(_tableNode.DefaultColumnWidth, _tableNode.DefaultRowHeight);
            // The model wraps the sets between two margin entries. Five sets give seven entries:
            // margin, five sets, margin.
            List<object> SetList = new List<object> {new MarginSize(firstMergin)};
            SetList.AddRange(viewData.Sets);
            SetList.Add(new MarginSize(marginSize));
            _tableNode.DataModel = new WrappedListModel<object>(SetList, SetList.Count);
            // _setItems fills as the table creates item views, and the circle layout reads it only
            // after this wait.
            await Task.Delay(500);
            // Each item view contributes its container and content. The circle is anchored on
            // _circleRadius and _circleTop.
            var items = _setItems.Select(v => new CircleLayoutItem(v.Container, v.Content)).ToArray();
            _circleLayout.Initialize(_circleRadius, _circleTop, items);

            _tableNode.ScrollTo(new Vector2D(_tableNode.DefaultColumnWidth * ScrollingAnimationItemsOffset, 0));
        }

        #endregion

        #region ScrollingAnimation

        private void OnShinyHeaderAnimationEnded()
        {
            SetDefaultAnimationState();
        }

        private void OnShinyHeaderAnimationStarted()
        {
            SetShinyAnimationState();
        }

        // Only items whose view data is shinable change state; the others keep their current look.
        private void SetShinyAnimationState()
        {
            if (_setItems.Count == 0) return;
            foreach (var itemNode in _setItems)
            {
                if (itemNode.ViewData.IsShinable)
                {
                    itemNode.SetShinableState();
                }
            }
        }

        private void SetDefaultAnimationState()
        {
            if (_setItems.Count == 0) return;
            foreach (var itemNode in _setItems)
            {
                if (itemNode.ViewData.IsShinable)
                {
                    itemNode.SetRegularState();
                }
            }
        }

        // If the table scrolls through an interpolating behaviour, its duration is set to 1500 ms
        // first; with any other behaviour, the scroll to zero uses that behaviour's own timing.
        private void PlayScrollingAnimation()
        {
            if (_tableNode.ScrollToBehaviour is InterpolateScrollToBehavior action)
            {
                action.Action.DurationInMilliseconds = ScrollingAnimationDuration;
            }

            _tableNode.ScrollTo(Vector2D.Zero);
        }

        private Vector2D LayoutCenter => _circleRadius.TransformModel.WorldTransform.Position;
        private Vector2D LayoutTop => _circleTop.TransformModel.WorldTransform.Position;

        #endregion


        // Writes the value directly to the progress bar; its range is whatever the bar's numeric
        // model accepts.
        public void SetScrollProgress(float progress) => _bGAlbumProgressBar.Numeric.Value = progress;

        // Notifies the indications, starts the album open-set sequence, and completes after the
        // fixed OpenSetAnimationDuration rather than on a scene event.
        public async Task<Unit> PlaySetOpenAnim()
        {
            _bottomRightContainer.Items.Each(i => i.PlaySetOpenAnimation());
            Album_ShowOpenSet();
            await Task.Delay(TimeSpan.FromSeconds(OpenSetAnimationDuration));
            return Unit.Nothing;
        }

        // Returns an already completed task: the close sequence and the spine's return to its loop
        // are posted, but not awaited.
        public Task<Unit> PlaySetClosedAnim()
        {
            _bottomRightContainer.Items.Each(i => i.PlaySetCloseAnimation());
            Album_ShowCloseSet();
            _albumOpenedSpine.PostStateMachineEvent("default");
            _albumOpenedSpine.PostStateMachineEvent("animation_repeat");
            return Task.FromResult(Unit.Nothing);
        }

        #region SETScroll

        // Forwards an item click, with that item's state, to SetClicked subscribers.
        private void OnSetItemClicked(SetState state)
        {
            SetClicked(state);
        }

        // Empties the container, measures one item, and builds a table with columnsCount
        // fixed-width columns. The table is placed at the container's bounding rectangle position
        // with a viewport of the container's size.
        private TableNode CreateCardsTable(ContainerNode container, DataViewBinding binding,
            int columnsCount)
        {
            container.RemoveAllChildren(ComponentRemoveMode.RemoveOnly);

            var itemSize = GetDefaultScrollItemSize();
            var containerSize = container.BoundingRect.Size();

            var scrollArea = TableNodeStatic.CreateTableNode(container.Game, binding,
                itemSize,
                columnsCount, true);

            scrollArea.DefaultColumnResizeMode = ResizeMode.None;
            scrollArea.TransformModel.Position = container.BoundingRect.Position();
            scrollArea.ViewportSize = new Size(containerSize.Width, containerSize.Height);

            scrollArea.DefaultRowHeight = itemSize.Height;
            scrollArea.DefaultColumnWidth = itemSize.Width;

            scrollArea.Initialize();
            // Every scroll of this table reaches OnScroll, which turns it into a PositionChanged
            // fraction.
            scrollArea.Scroll += OnScroll;
            container.AddChild(scrollArea);
            return scrollArea;
        }

        // Returns early while no set item views exist. Otherwise it divides the horizontal content
        // offset by the content width; for example, an offset of 600 in content 2000 wide reports
        // 0.3.
        private void OnScroll(Vector2D position)
        {
            if (_setItems.LastOrDefault() == null) return;
            var offset = _tableNode.ContentOffset.X / _tableNode.ContentSize.Width;
            PositionChanged(offset);
        }

        // Each call creates a temporary set item view only to read its ItemSize, then disposes it.
        private Size GetDefaultScrollItemSize()
        {
            using (var instance = _uiFactory.Create<AlbumSetItemContainerView>(true, null))
            {
                return new Size(instance.ItemSize.Width, instance.ItemSize.Height);
            }
        }

        #endregion
    }
}
