/*
 * Drives an in-game leaderboard side panel for a contest: it binds scene nodes in
 * InitializeComponents, forwards their clicks as outward events, and shows up to three player
 * rows, a tube marker for the user, totals and a timer from a ContestInfoModel. Visual changes are
 * made by posting named events to the scene's state machines. ShowState picks the sub-panel for a
 * ContestPanelMode, hiding the panel while there is no contest and bringing it back afterwards.
 * Opening or closing updates CoveredWidth and raises PanelStateChanged and WidthChanged for the
 * surrounding layout. A nested MenuHandler owns the pull-down menu and blocks panel touches while
 * it is open, and a timed ace indication swaps between the ace marker and the prize-pool touch
 * target.
 */
using System;
using Monosyne.MVC;
using System.Collections.Generic;
using System.Threading.Tasks;
using ContentSystem.Scenes;
using Monosyne;
using Monosyne.Content;
using Monosyne.Events;
using Monosyne.Ext;
using Monosyne.Ext.Utils;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Monosyne.Utils;
using SF.Common.Navigation;
using SF.Common.Screen;
using SF.Common.UI;
using SF.Common.UI.ModelView;
using SF.Common.View;
using BRITEVEX.CommonViews.Scroll;
using BRITEVEX.Games.API.Model;
using BRITEVEX.LeftSideBar;
using BRITEVEX.Tournamania.API.Model;
using BRITEVEX.Tournamania.View;
using GameIconViewModel = BRITEVEX.Games.API.GameIcon.GameIconViewModel;

namespace BRITEVEX.Machines.Tournamania.View
{
    /// <summary>
    ///     Slotomania Tournamnia panel UI Control
    /// </summary>
    [SceneResource("IngameTournamania/sceneTournamaniaPanel@.object", ScreenConstructor.Common, SceneVersion.GameLayoutProxy)]
    public sealed partial class TournamaniaGamePanel : UIControlV3, ILeftSidePanel
    {

        /// <summary>
        /// Every event starts with an empty handler, so the class raises them directly with no null
        /// check, even when nobody has subscribed.
        /// </summary>
        public event Action ConnectToFacebookClicked = () => { };
        public event Action<float> WidthChanged = a => { };
        public event Action<LeftPanelType> TabClicked = a => { };
        public event Action ClickedSnakeButton = () => { };
        public event Action PanelStateChanged = () => { };
        public event Action OpenTournamaniaClicked = () => { };
        public event Action<bool> MenuChanged = a => { };
        public event Action OnHistoryBtnClicked = () => { };
        public event Action Activated = () => { };
        public event Action Deactivated = () => { };
        public event Func<ShowMeModel, Task> ShowMeRequested = _ => Task.CompletedTask;
        /// <summary>
        /// Fixed number of leaderboard rows. _playerIcons, ShowPlayers and MenuHandler.UpdateTop3
        /// size their loops by it, so a contest must supply at most this many players and top-three
        /// entries.
        /// </summary>
        private const int PlayersCount = 3;
        private readonly TournamentProgress _progress;
        private readonly TournamaniaOnTubeIcon _myIconHandler;
        private readonly MenuHandler _menuHandler;
        private readonly Monosyne.Ext.Layouts.V3.LinearLayout _layoutPanel;
        private readonly TournamaniaPlayerIcon[] _playerIcons = new TournamaniaPlayerIcon[PlayersCount];
        /// <summary>
        /// Last contest passed to ShowRunningContest. GetPlayerIconRectangle, UpdateTimer and
        /// ShowPlayers read it, so those need that call to have happened first.
        /// </summary>
        private ContestInfoModel _ci;
        private ContainerNode _userIconHolder;
        /// <summary>
        /// Requested open state. It is kept even while the panel is auto-hidden, so it can be
        /// restored when a contest comes back.
        /// </summary>
        private bool _isPanelOpen = false;
        /// <summary>
        /// True while ShowState has hidden the panel for ContestPanelMode.NoContest. While it is
        /// set, IsOpen only stores the value and does not move the panel.
        /// </summary>
        private bool _isPanelAutoHided = false;
        /// <summary>
        /// Определяет состояние открыта/закрыта таблица лидеров
        /// </summary>
        public bool IsOpen
        {
            // Reports the requested state, which can be true while the panel is auto-hidden and
            // therefore not on screen.
            get
            {
                return _isPanelOpen;
            }
            set
            {
                // The value is stored first so that AutoHidePanelIfNeeded can reopen the panel
                // later with the latest request.
                _isPanelOpen = value;
                // While auto-hidden, nothing is animated. For example, setting true during
                // NoContest only records it, and the panel appears on the next non-NoContest
                // ShowState.
                if(!_isPanelAutoHided)
                    ChangePanelState();
            }
        }
        /// <summary>
        /// Also read by MenuHandler.CloseRedPanelMenu to choose the jackpot variant of the menu
        /// shadow.
        /// </summary>
        private bool _shrink = false;
        /// <summary>
        /// The tooltip pops up on its own only on the first InitAceIndication after construction or
        /// after StopAceIndication. Later calls show just the indication.
        /// </summary>
        private bool _needToShowAceTooltip;
        private bool _aceTouchHandlerAdded;

        /// <summary>
        /// Состояние jackpot бара
        /// </summary>
        public bool Shrink
        {
            get { return _shrink; }
            // Each assignment re-posts both state events, even when the value is unchanged, and
            // then pushes the flag to the last row.
            set
            {
                _shrink = value;
                if (value)
                {
                    PanelRoot_ShowWithJackpot();
                    MenuTournamania_UpForJackpot();
                }
                else
                {
                    PanelRoot_ShowWithoutJackpot();
                    MenuTournamania_Up();
                }
                // Only the bottom row, index PlayersCount - 1 = 2, takes the shrink flag. This
                // needs the icons to exist, which is why the constructor creates them before
                // setting Shrink.
                _playerIcons[_playerIcons.Length - 1].Shrink = value;
            }
        }
        /// <summary>
        /// Возвращает координаты и размеры иконки игрока-пользователя в соответствующей строке лидеров
        /// </summary>
        public Rectangle GetPlayerIconRectangle
        {

            // Needs ShowRunningContest to have set _ci, and needs one player in _ci.Players to be
            // marked IsMe.
            get
            {
                var index = Array.FindIndex(_ci.Players, pl => pl.IsMe);
                // The index into _ci.Players is reused as a child index of the layout. This works
                // because the constructor adds exactly one icon per row to _layoutPanel in row
                // order, and ShowPlayers fills row i from Players[i].
                var node = (TournamaniaPlayerIcon) _layoutPanel.Children[index];
                // Refreshes parent transforms so that the world position read on the next line
                // reflects the current layout, not the last drawn frame.
                node.UpdateModelsForAllParents();
                return new Rectangle(node.TransformModel.WorldTransform.Position, node.BoundingRect.Size());
            }
        }

        public MenuHandler TournamentMenuHandler
        {
            get { return _menuHandler; }
        }

        public TournamaniaOnTubeIcon MyIconHandler
        {
            get { return _myIconHandler; }
        }
        
        /// <summary>
        /// Full constructor. It runs the four-argument constructor first and then builds the
        /// progress display. _progress is assigned only here, and UpdateTimer relies on it.
        /// </summary>
        public TournamaniaGamePanel(ContainerNode node, UIFactory uiFactory, INavigationStack navigationStack, ScreenSettings screenController, IHierarchicContentManager contentManager)
            : this(node, uiFactory, navigationStack, contentManager)
        {
            // A screen counts as thin when its ratio is at most 4:3. For example, 4:3 (about 1.33)
            // or 5:4 (1.25) qualify, while 16:9 (about 1.78) does not.
            var isThinScreen = screenController.ScreenRatio.Ratio <= AspectRatio.Aspect4X3.Ratio;
            _progress = new TournamentProgress(_timerTxt, _greenLine, isThinScreen);
        }
        /// <summary>
        ///     Public ctor
        /// </summary>
        public TournamaniaGamePanel(ContainerNode node, UIFactory uiFactory, INavigationStack navigationStack, IHierarchicContentManager contentManager) : base(node, contentManager)
        {

            // Relies on InitializeComponents having filled the scene fields used throughout this
            // body.
            _redPanel.AcceptAllTouchEvent();

            _connectBtn.Clicked += () => ConnectToFacebookClicked();
            _historyBtn.Clicked += () => OnHistoryBtnClicked();
            // The close button and the OK button both minimize, so either of them closes the
            // leaderboard.
            _openBtn.Clicked += MaximizePanel;
            _closeBtn.Clicked += MinimizePanel;
            _okBtn.Clicked += MinimizePanel;
            
            // The vertical layout stacks the PlayersCount row icons inside _placeItem, in creation
            // order. GetPlayerIconRectangle depends on that order.
            _layoutPanel = new Monosyne.Ext.Layouts.V3.LinearLayout(Game, Monosyne.Ext.Layouts.V3.LinearLayout.Direction.Vertical);
            for (int i = 0; i < PlayersCount; i++)
            {
                var playerIcon = uiFactory.CreateAndInitialize<TournamaniaPlayerIcon>();
                // playerIcon is declared inside the loop, so each lambda captures its own icon
                // rather than the last one.
                playerIcon.Opened += () => PlayerIconOnOpened(playerIcon);
                _playerIcons[i] = playerIcon;
                _layoutPanel.Add(playerIcon);
            }
            _placeItem.AddChild(_layoutPanel);
            
            _myIconHandler = uiFactory.CreateAndInitialize<TournamaniaOnTubeIcon>();
            // The menu handler subscribes to the panel's menu buttons in its own constructor, so
            // it must be created after the scene fields are bound.
            _menuHandler = new MenuHandler(this, uiFactory, navigationStack);
            _menuHandler.OpenTournamania += () => OpenTournamaniaClicked();
            _menuHandler.StateChanged += MenuHandlerOnStateChanged;
            _lTButton.Clicked += () => OpenTournamaniaClicked();

            // The prize pool reacts only to UpEvent. It opens the menu straight on its all-prizes
            // view.
            _touchObjectPrizePool.TouchEvent += (w, e) => e.FilterEvent<UpEvent>(_menuHandler.OnPrizePoolClick);
            _touchObjectPrizePool.Disabled = false;

            // Runs the Shrink setter once so the panel root, the menu button and the last row
            // start in the no-jackpot state. It must come after the row icons are created, because
            // the setter touches the last one.
            Shrink = false;
            // Arms the first-time ace tooltip.
            _needToShowAceTooltip = true;

            // The snake button raises two events, ClickedSnakeButton first and then TabClicked, in
            // subscription order.
            _snlBtn.Clicked += () => ClickedSnakeButton();
            _snlBtn.Clicked += () => TabClicked(LeftPanelType.Snake);
            _blastBtn.Clicked += () => TabClicked(LeftPanelType.Blast);
            _hObtn.Clicked += () => TabClicked(LeftPanelType.Hobbly);
            // The back-to-widget control reacts to a TapEvent rather than a button click, and
            // reports the Tournamania tab.
            _btnBackToWidget.TouchEvent += (w, e) => e.FilterEvent<TapEvent>(() => TabClicked(LeftPanelType.Tournamania));
            _aceContainer.Hidden = true;
            _btnBackToWidget.Hidden = true;
            // Must follow the creation of _myIconHandler, because InitUserIcon parents that icon
            // under the new holder.
            InitUserIcon();
        }
        /// <summary>
        /// Keeps at most one row expanded: when any row opens, every other row is closed.
        /// </summary>
        private void PlayerIconOnOpened(TournamaniaPlayerIcon playerIcon)
        {
            foreach (var icon in _playerIcons)
            {
                if(icon != playerIcon)
                    icon.Close();
            }
        }

        /// <summary>
        /// Starts the ace indication. It opens the panel, shows the ace container and moves touch
        /// input from the prize pool to the ace target. It then restarts a one-shot timer that
        /// later calls HandleAcesIndication and awaits the "show" transition. Because the method is
        /// async void, the caller does not wait for the animation.
        /// </summary>
        public async void InitAceIndication(Int64 maxPlace)
        {
            MaximizePanel();

            _aceContainer.Hidden = false;

            // While the ace is shown, taps on the prize pool are ignored, so a tap over that area
            // goes to the ace target instead.
            _touchObjectPrizePool.Disabled = true;
            // Adds the handler only on the first call, so repeated calls do not stack handlers.
            if (!_aceTouchHandlerAdded)
            {
                _touchObjectAceIndication.TouchEvent += (w, e) => e.FilterEvent<UpEvent>(ShowAceTooltip);
                _aceTouchHandlerAdded = true;
            }
            _touchObjectAceIndication.Disabled = false;
            // Drops any timer from an earlier call before creating a new one, so only one pending
            // HandleAcesIndication exists at a time.
            DisposeAceIndicationTimer();
            _aceIndicationTimer = new GameTimer(10000, GameTimer.TimerMode.Once);
            _aceIndicationTimer.Elapsed += HandleAcesIndication;
            _aceIndicationTimer.Start();

            await _aceIndication.PostStateMachineEventAsync("show");

            // The tooltip is shown only after the show transition completes, and only once per
            // start/stop cycle, because the flag is cleared here and set again only in
            // StopAceIndication.
            if (_needToShowAceTooltip)
            {
                ShowAceTooltip();
                _needToShowAceTooltip = false;
            }

        }

        /// <summary>
        /// Ends the indication: it cancels the pending timer, hides the ace parts, gives touch back
        /// to the prize pool and re-arms the first-time tooltip. It does not remove the global
        /// touch handler that ShowAceTooltip may have added.
        /// </summary>
        public void StopAceIndication()
        {
            DisposeAceIndicationTimer();

            _aceContainer.Hidden = true;
            _aceTooltip.Hidden = true;
            _touchObjectPrizePool.Disabled = false;

            _needToShowAceTooltip = true;
        }

        /// <summary>
        /// Global touch-up handler added by ShowAceTooltip. It unsubscribes itself first, so it
        /// runs once per tooltip display. It then hides the tooltip and lets the ace target take
        /// taps again.
        /// </summary>
        void OnTouchAnywhere(Monosyne.Input.Touch arg1, Monosyne.Input.Touch arg2)
        {
            Game.Platform.TouchPanel.Up -= OnTouchAnywhere;
            
            AceTooltip_Hide();
            _touchObjectAceIndication.Disabled = false;
        }

        /// <summary>
        /// Shows the tooltip and waits for the next touch anywhere to hide it.
        /// </summary>
        private void ShowAceTooltip()
        {
            // Disabling the ace target while the tooltip is up stops a second tap from showing it
            // again and subscribing OnTouchAnywhere twice.
            _touchObjectAceIndication.Disabled = true;
            _aceTooltip.Hidden = false;
            Game.Platform.TouchPanel.Up += OnTouchAnywhere;
            AceTooltip_Show();
        }
        /// <summary>
        /// Timer callback. It closes any open tooltip and its global touch listener, then flips the
        /// ace container. Showing it gives touch to the ace target; hiding it gives touch back to
        /// the prize pool.
        /// </summary>
        private void HandleAcesIndication()
        {
            _aceTooltip.Hidden = true;
            Game.Platform.TouchPanel.Up -= OnTouchAnywhere;
            // The container is normally visible when the timer fires after InitAceIndication, so
            // the usual path is the hide branch.
            if (_aceContainer.Hidden)
            {
                _aceContainer.Hidden = false;
                AceIndication_Show();

                _touchObjectAceIndication.Disabled = false;
                _touchObjectPrizePool.Disabled = true;
            }
            else
            {
                AceIndication_Hide();
                _aceContainer.Hidden = true;

                _touchObjectAceIndication.Disabled = true;
                _touchObjectPrizePool.Disabled = false;
            }
        }

        /// <summary>
        /// Besides the base cleanup, this stops the timer and detaches from the platform touch
        /// panel. That panel outlives this control and would otherwise keep a reference to it. The
        /// menu handler is disposed only on explicit disposal.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
            DisposeAceIndicationTimer();
            Game.Platform.TouchPanel.Up -= OnTouchAnywhere;
            // MenuHandler.Dispose closes the menu if it is open, which also unregisters it from
            // the navigation stack.
            if (disposing)
                _menuHandler.DisposeIfNotNull();
        }

        /// <summary>
        /// Unsubscribes before stopping and clears the field, so calling this again, or with no
        /// timer, does nothing.
        /// </summary>
        private void DisposeAceIndicationTimer()
        {
            if (_aceIndicationTimer != null)
            {
                _aceIndicationTimer.Elapsed -= HandleAcesIndication;
                _aceIndicationTimer.Stop();
                _aceIndicationTimer = null;
            }
        }

        /// <summary>
        /// Switches the panel to the sub-panel for the given mode. For the two modes that have a
        /// timed variant, isContestRunning picks between the variants, and the tube is collapsed in
        /// every mode except Normal.
        /// </summary>
        public void ShowState(ContestPanelMode mode, bool isContestRunning)
        {
            // The user's tube marker is shown only in Normal mode.
            _userIconHolder.Hidden = mode != ContestPanelMode.Normal;
            // Any other mode first cancels the menu. Cancel closes an open sub-view or the menu,
            // one step per call.
            if (mode != ContestPanelMode.Normal)
                _menuHandler.Cancel();

            switch (mode)
            {
                case ContestPanelMode.Normal:
                    PanelsContainer_ShowPanelWithPlayers();
                    Tube_ShowMaximized();
                    break;
                case ContestPanelMode.NoContest:
                    PanelsContainer_ShowComingSoon();
                    Tube_ShowMinimized();
                    // Only NoContest also hides the menu itself.
                    Menu_HideMenu();
                    break;
                case ContestPanelMode.ContestIsFull:
                    PanelsContainer_ShowTooPopular();
                    Tube_ShowMinimized();
                    break;
                case ContestPanelMode.LevelIsNotEnough:
                    if (isContestRunning)
                        PanelsContainer_ShowKeepPlayingWithTimer();
                    else
                        PanelsContainer_ShowKeepPlaying();
                    Tube_ShowMinimized();
                    break;
                case ContestPanelMode.Maintenance:
                    PanelsContainer_ShowUnderMaintenance();
                    Tube_ShowMinimized();
                    break;
                case ContestPanelMode.SaIsForbidden:
                    if (isContestRunning)
                        PanelsContainer_ShowFbConnectWithTimer();
                    else
                        PanelsContainer_ShowFbConnect();
                    Tube_ShowMinimized();
                    break;
            }

            // ShowingMode becomes Widget only through SetWidgetMode and leaves it only through
            // HideButton(Tournamania). Re-applying it here re-hides the close button and the side
            // containers after the state change.
            if (ShowingMode == PanelShowingMode.Widget)
                SetWidgetMode();

            // Runs last, so the auto-hide or restore happens after the new sub-panel has been
            // chosen.
            AutoHidePanelIfNeeded(mode);
        }

        /// <summary>
        /// Hides the panel the first time NoContest arrives, without changing _isPanelOpen.
        /// Example: the panel is open, NoContest hides it, and a later Normal shows it again; if
        /// IsOpen was set to false in between, it stays hidden.
        /// </summary>
        private void AutoHidePanelIfNeeded(ContestPanelMode mode)
        {
            if (mode == ContestPanelMode.NoContest)
            {
                // The flag stops repeated NoContest calls from re-posting the hide event and
                // re-raising the width events.
                if (!_isPanelAutoHided)
                {
                    HideTournamaniaPanel();
                    _isPanelAutoHided = true;
                }
            }
            else
            {
                // Restores the panel only if it was auto-hidden and is still requested open.
                if (_isPanelAutoHided && _isPanelOpen)
                    ShowTournamaniaPanel();
                _isPanelAutoHided = false;
            }
        }

        /// <summary>
        /// Applies a running contest: it fills the rows, totals, tube marker, menu data, prize line
        /// and timer. A null contest throws before any state changes.
        /// </summary>
        public void ShowRunningContest(ContestInfoModel ci)
        {
            if (ci == null)
                throw new ArgumentNullException(nameof(ci));

            _ci = ci;
            ShowPlayers();
            _playersTxt.TextLineRenderer.Text = _ci.TotalPlayers.ToCommaSeparatedString();
            _prizeTxt.TextLineRenderer.Text = _ci.Prize.ToShortenedString(4, "#,0");
            _myIconHandler.Update(ci.Me);
            // The menu only stores the contest unless it is open, in which case it also refreshes
            // its views.
            _menuHandler.Update(ci);

            var iconPosition = _myIconHandler.TransformModel.Position;
            // Places the marker along the user icon container by rank share. Example: height 400,
            // rank 25 of 100 players gives y = 400 × 0.25 = 100. An unranked user goes to y = 400,
            // the far end. The float cast keeps 25/100 from becoming 0 through integer division.
            if (!ci.Me.HasRank)
                _myIconHandler.TransformModel.Position = new Vector2D(iconPosition.X, _userIconContainer.BoundingRect.Height);
            else
                _myIconHandler.TransformModel.Position = new Vector2D(iconPosition.X, _userIconContainer.BoundingRect.Height * ((float)ci.Me.Rank / ci.TotalPlayers));

            var lineScale = _brownLine.TransformModel.Scale;
            // The brown line's vertical scale is the share of players outside the prizes, clamped
            // to 0–1. Example: 10 prizes among 100 players gives 1 − 0.1 = 0.9, and more prizes
            // than players clamps to 0.
            _brownLine.TransformModel.Scale = new Vector2D(lineScale.X, MathHelper.Clamp(1f - 1f * ci.PrizesCount / ci.TotalPlayers, 0f, 1f));
            UpdateTimer();
        }

        /// <summary>
        /// A true argument makes the rows touchable and enables the prize pool and the close
        /// button; false does the opposite. MenuHandler passes false when opening the menu and true
        /// when closing it.
        /// </summary>
        public void BlockPanelTouchEvents(bool isBlock)
        {
            foreach (var icon in _playerIcons)
                icon.IsTouchable = isBlock;
            _touchObjectPrizePool.Disabled = !isBlock;
            _closeBtn.Disabled = !isBlock;
        }

        /// <summary>
        /// Needs both _ci and _progress. The third argument is passed as null.
        /// </summary>
        public void UpdateTimer()
        {
            _progress.Update(_ci.LeftToEnd, _ci.Duration, null);
        }

        /// <summary>
        /// Builds the min-level text from a template stored in one of two scene text nodes, short
        /// or long form, with minLevel filling placeholder {0}. The text shows only when the level
        /// is not enough.
        /// </summary>
        public void SetMinLevel(int minLevel, bool isEnough, bool useShortTextForm)
        {
            _txtMinLevel.Visible = !isEnough;
            var format = useShortTextForm ? _txtMinLevel_Short.GetVisualText() : _txtMinLevel_Long.GetVisualText();
            _txtMinLevel.TextBlockRenderer.Text = string.Format(format, minLevel);
        }

        /// <summary>
        /// Shows the maintenance sub-panel as if no contest were running.
        /// </summary>
        public void SetMaintenanceMode()
        {
            ShowState(ContestPanelMode.Maintenance, false);
        }

        /// <summary>
        /// Creates, once, a holder that is a direct child of the panel and overlays the tube's user
        /// icon container. The marker then moves in that container's space and is drawn one order
        /// above the panel.
        /// </summary>
        private void InitUserIcon()
        {
            if (_userIconHolder == null)
            {
                // Both transforms are computed here, so the holder's offset comes from current
                // world positions rather than cached ones.
                var containerTransform = _userIconContainer.CalculateTransformModel();
                var panelTransform = CalculateTransformModel();
                _userIconHolder = new ContainerNode(Game, 0) { DrawOrder = DrawOrder + 1 };
                AddChild(_userIconHolder);
                // The holder takes the container's size. ShowRunningContest then measures
                // positions against the container's height.
                _userIconHolder.BoundingRect = new Rectangle(_userIconContainer.BoundingRect.Size());
                // The container's world position is mapped back into panel-local coordinates, so
                // the holder sits exactly over the container even though it is parented to the
                // panel.
                _userIconHolder.TransformModel.Position = panelTransform.InvertTransformVector(ref containerTransform.WorldTransform.Position);
                _userIconHolder.AddChild(_myIconHandler);
            }
        }

        /// <summary>
        /// Any menu open or close collapses all rows before the change is forwarded through
        /// MenuChanged.
        /// </summary>
        private void MenuHandlerOnStateChanged(bool isOpen)
        {
            foreach (var icon in _playerIcons)
                icon.Close();
            MenuChanged(isOpen);
        }

        /// <summary>
        /// Used only by the IsOpen setter. It applies the stored request with the same effect as
        /// the open or close buttons.
        /// </summary>
        private void ChangePanelState()
        {
            if (_isPanelOpen)
                MaximizePanel();
            else
                MinimizePanel();
        }

        /// <summary>
        /// One-shot timer created by InitAceIndication and cleared by DisposeAceIndicationTimer. It
        /// is null when no indication is pending.
        /// </summary>
        private GameTimer _aceIndicationTimer;

        /// <summary>
        /// Опускает таблицу лидеров
        /// </summary>
        private void MinimizePanel()
        {
            // Closing records the request and shows the user's tube marker. The marker is visible
            // exactly when the panel is closed.
            _isPanelOpen = false;
            _myIconHandler.Hidden = _isPanelOpen;
            HideTournamaniaPanel();
        }

        /// <summary>
        /// Hides the panel without touching _isPanelOpen. AutoHidePanelIfNeeded uses it so the open
        /// request survives the hide.
        /// </summary>
        private void HideTournamaniaPanel()
        {
            // CoveredWidth is updated before the events fire, so listeners that read Offset or
            // CoveredWidth see the new value.
            CoveredWidth = 0;
            PanelRoot_HideElement();
            PanelStateChanged();
            WidthChanged(CoveredWidth);
        }

        /// <summary>
        /// Поднимает таблицу лидеров
        /// </summary>
        private void MaximizePanel()
        {
            // Opening records the request and hides the tube marker, because the rows show the
            // user instead.
            _isPanelOpen = true;
            _myIconHandler.Hidden = _isPanelOpen;
            ShowTournamaniaPanel();
        }

        /// <summary>
        /// Shows the panel without touching _isPanelOpen and reports the new covered width.
        /// </summary>
        private void ShowTournamaniaPanel()
        {
            // The covered width is a fixed fraction of the panels container width. For example, a
            // width of 200 reports about 185.9.
            CoveredWidth = _panelsContainer.BoundingRect.Width * 0.92941177f;
            PanelRoot_ShowElement();
            PanelStateChanged();
            WidthChanged(CoveredWidth);
        }

        /// <summary>
        /// Fills row i from Players[i] and clears the remaining rows. With 2 players, rows 0 and 1
        /// get data and row 2 gets null. More than PlayersCount players would index past the array.
        /// </summary>
        private void ShowPlayers()
        {
            // The open state is passed through, so rows can match whether the panel is currently
            // up.
            for (int i = 0; i < _ci.Players.Length; i++)
                _playerIcons[i].SetData(_ci.Players[i], _isPanelOpen);
            for (int i = _ci.Players.Length; i < PlayersCount; i++)
                _playerIcons[i].SetData(null, false);
        }

        public void ShowSnakeButton()
        {
            SnlContainer_Show();
        }

        public void HideSnakeButton()
        {
            SnlContainer_Hide();
        }

        /// <summary>
        /// Removes the global touch handler during deinitialization as well, since a tooltip may
        /// still be waiting for a touch.
        /// </summary>
        protected override void OnDeinitialize()
        {
            Game.Platform.TouchPanel.Up -= OnTouchAnywhere;
            base.OnDeinitialize();
        }

        /// <summary>
        /// The panel is its own content node for the left-side bar.
        /// </summary>
        public AbstractNode Content
        {
            get { return this; }
        }

        /// <summary>
        /// Same value as CoveredWidth: 0 when hidden, or the fraction of the container width when
        /// shown.
        /// </summary>
        public float Offset
        {
            get { return CoveredWidth; }
        }

        /// <summary>
        /// Public field written only by the show and hide helpers. Listeners get its new value
        /// through WidthChanged.
        /// </summary>
        public float CoveredWidth = 0;

        public LeftPanelType PanelType
        {
            get { return LeftPanelType.Tournamania; }
        }

        public PanelShowingMode ShowingMode { get;private set; }

        /// <summary>
        /// This panel never reports itself as minimized, whatever its open state.
        /// </summary>
        public bool IsMinimized
        {
            get { return false; }
        }

        /// <summary>
        /// Ignored in widget mode, so side buttons stay hidden there. A Tournamania request
        /// switches the panel into widget mode instead of showing a button.
        /// </summary>
        public void ShowButton(LeftPanelType panelType)
        {
            if (ShowingMode == PanelShowingMode.Widget)
                return;

            switch (panelType)
            {
                case LeftPanelType.None:
                case LeftPanelType.LuckyBox:
                    break;
                case LeftPanelType.Snake:
                    SnlContainer_Show();
                    break;
                case LeftPanelType.Blast:
                    BlastContainer_Show();
                    break;
                case LeftPanelType.Hobbly:
                    HOContainer_Show();
                    break;
                case LeftPanelType.Tournamania:
                    SetWidgetMode();
                    break;
            }
        }

         /// <summary>
         /// Enters widget mode: the back-to-widget control is shown, the close button is hidden and
         /// all three side containers are collapsed.
         /// </summary>
         private void SetWidgetMode()
        {
            ShowingMode = PanelShowingMode.Widget;
            _btnBackToWidget.Hidden = false;
            _btnBackToWidget.Visible = true;
            _closeBtn.Hidden = true;
            BlastContainer_Hide();
            SnlContainer_Hide();
            HOContainer_Hide();
        }

        /// <summary>
        /// Unlike ShowButton, this also acts in widget mode. Hiding Tournamania leaves widget mode
        /// and sets ShowingMode to Jackpot, showing the close button again.
        /// </summary>
        public void HideButton(LeftPanelType panelType)
        {
            switch (panelType)
            {
                case LeftPanelType.None:
                case LeftPanelType.LuckyBox:
                    break;
                case LeftPanelType.Snake:
                    SnlContainer_Hide();
                    break;
                case LeftPanelType.Blast:
                    BlastContainer_Hide();
                    break;
                case LeftPanelType.Hobbly:
                    HOContainer_Hide();
                    break;
                case LeftPanelType.Tournamania:
                    _btnBackToWidget.Hidden = true;
                    _closeBtn.Hidden = false;
                    ShowingMode = PanelShowingMode.Jackpot;
                    break;
            }
        }

        /// <summary>
        /// Shows the whole control and the panel root. It always runs the open animation and width
        /// report, whatever _isPanelOpen holds.
        /// </summary>
        public void ShowPanel()
        {
            Hidden = false;
            _panelRoot.Hidden = false;
            // The tube marker follows the stored request: visible when the panel is not requested
            // open.
            _myIconHandler.Hidden = _isPanelOpen;
            ShowTournamaniaPanel();

            // In widget mode the close button stays hidden, even though ShowTournamaniaPanel just
            // ran.
            if (ShowingMode == PanelShowingMode.Widget)
                _closeBtn.Hidden = true;

        }

        /// <summary>
        /// Hides the control, its root and the tube marker. It changes neither CoveredWidth nor any
        /// event, so listeners keep the last reported width.
        /// </summary>
        public void HidePanel()
        {
            Hidden = true;
            _panelRoot.Hidden = true;
            _myIconHandler.Hidden = true;
        }

        public void Activate()
        {
            // Activate and Deactivate only raise their events; they change no visual state.
            Activated.Invoke();
        }

        public void Deactivate()
        {
            Deactivated.Invoke();
        }
        /// <summary>
        /// Прячет панель
        /// </summary>
        public void PanelRoot_HideElement()
        {
            // Each helper below posts one literal state name to one node's state machine. Names
            // must match the scene exactly, including case, which differs between nodes: "Hide"
            // and "Show" here versus "hide" and "show" for the other containers.
            _panelRoot.PostStateMachineEvent("HideElement");
        }
        /// <summary>
        /// Показывает панель в обычном режиме
        /// </summary>
        public void PanelRoot_ShowElement()
        {
            _panelRoot.PostStateMachineEvent("ShowElement");
        }
        /// <summary>
        /// Показывает панель в режиме без кнопки закрытия
        /// </summary>
        public void PanelRoot_ShowWithoutJackpot()
        {
            _panelRoot.PostStateMachineEvent("ShowWithoutJackpot");
        }
        /// <summary>
        /// Показывает панель в режиме с кнопкой закрытия
        /// </summary>
        public void PanelRoot_ShowWithJackpot()
        {
            _panelRoot.PostStateMachineEvent("ShowWithJackpot");
        }
        /// <summary>
        /// Развертка трубы
        /// </summary>
        public void Tube_ShowMaximized()
        {
            // The tube is expanded only in Normal mode, and collapsed by every other ShowState
            // mode.
            _tube.PostStateMachineEvent("ShowMaximized");
        }
        /// <summary>
        /// Сложенное состояние трубы
        /// </summary>
        public void Tube_ShowMinimized()
        {
            _tube.PostStateMachineEvent("ShowMinimized");
        }
        /// <summary>
        /// Открывает панель Tournamania
        /// </summary>
        public void OpenBtn_Up()
        {
            _openBtn.PostStateMachineEvent("up");
        }
        /// <summary>
        /// Назад
        /// </summary>
        public void BtnBackToWidget_Up()
        {
            _btnBackToWidget.PostStateMachineEvent("up");
        }
        /// <summary>
        /// Закрытие панели
        /// </summary>
        public void CloseBtn_Up()
        {
            _closeBtn.PostStateMachineEvent("up");
        }
        /// <summary>
        /// Скрывает панель Snake&Letters из трубы
        /// </summary>
        public void SnlContainer_Hide()
        {
            // Called by ShowButton, HideButton, SetWidgetMode and the public ShowSnakeButton and
            // HideSnakeButton.
            _snlContainer.PostStateMachineEvent("Hide");
        }
        /// <summary>
        /// Разворачивает панель Snake&Letters из трубы
        /// </summary>
        public void SnlContainer_Show()
        {
            _snlContainer.PostStateMachineEvent("Show");
        }
        /// <summary>
        /// Открывает панель Snake and Letters
        /// </summary>
        public void SnlBtn_Up()
        {
            _snlBtn.PostStateMachineEvent("up");
        }
        /// <summary>
        /// Скрывает панель Blast Apart из трубы
        /// </summary>
        public void BlastContainer_Hide()
        {
            _blastContainer.PostStateMachineEvent("hide");
        }
        /// <summary>
        /// Разворачивает панель Blast Apart из трубы
        /// </summary>
        public void BlastContainer_Show()
        {
            _blastContainer.PostStateMachineEvent("show");
        }
        /// <summary>
        /// Открывает панель Blast Apart
        /// </summary>
        public void BlastBtn_Up()
        {
            _blastBtn.PostStateMachineEvent("up");
        }
        /// <summary>
        /// Скрывает панель предложений кешбеков
        /// </summary>
        public void HOContainer_Hide()
        {
            // Capitalised "HOContainer" node, lower-case state names.
            _hOContainer.PostStateMachineEvent("hide");
        }
        /// <summary>
        /// Разворачивает панель предложений кешбеков
        /// </summary>
        public void HOContainer_Show()
        {
            _hOContainer.PostStateMachineEvent("show");
        }
        /// <summary>
        /// Открывает панель предложений кешбеков
        /// </summary>
        public void HObtn_Up()
        {
            _hObtn.PostStateMachineEvent("up");
        }
       
        /// <summary>
        /// Прячет все подпанели голд панели 
        /// </summary>
        public void PanelsContainer_ShowUnderMaintenance()
        {
            _panelsContainer.PostStateMachineEvent("ShowUnderMaintenance");
        }
        /// <summary>
        /// ShowState chooses between this and the timer variant using isContestRunning.
        /// </summary>
        public void PanelsContainer_ShowFbConnect()
        {
            _panelsContainer.PostStateMachineEvent("ShowFbConnect");
        }
        public void PanelsContainer_ShowKeepPlaying()
        {
            // ShowState chooses between this and the timer variant using isContestRunning.
            _panelsContainer.PostStateMachineEvent("ShowKeepPlaying");
        }
        public void PanelsContainer_ShowTooPopular()
        {
            _panelsContainer.PostStateMachineEvent("ShowTooPopular");
        }
        public void PanelsContainer_ShowComingSoon()
        {
            _panelsContainer.PostStateMachineEvent("ShowComingSoon");
        }
        public void PanelsContainer_ShowFbConnectWithTimer()
        {
            _panelsContainer.PostStateMachineEvent("ShowFbConnectWithTimer");
        }
        public void PanelsContainer_ShowKeepPlayingWithTimer()
        {
            _panelsContainer.PostStateMachineEvent("ShowKeepPlayingWithTimer");
        }
        public void PanelsContainer_ShowPanelWithPlayers()
        {
            _panelsContainer.PostStateMachineEvent("ShowPanelWithPlayers");
        }
        public void PanelsContainer_ShowEndPanel()
        {
            _panelsContainer.PostStateMachineEvent("ShowEndPanel");
        }
        /// <summary>
        /// Обычное состояние
        /// </summary>
        public void AceIndication_Default()
        {
            _aceIndication.PostStateMachineEvent("default");
        }
        /// <summary>
        /// Показывает горящего туза
        /// </summary>
        public void AceIndication_Show()
        {
            // Posted by HandleAcesIndication without waiting. InitAceIndication posts the same
            // "show" state but awaits it.
            _aceIndication.PostStateMachineEvent("show");
        }
        /// <summary>
        /// Скрывает горящего туза
        /// </summary>
        public void AceIndication_Hide()
        {
            _aceIndication.PostStateMachineEvent("hide");
        }
        /// <summary>
        /// Горящий туз всегда горит
        /// </summary>
        public void AceIndication_Static()
        {
            _aceIndication.PostStateMachineEvent("static");
        }
        /// <summary>
        /// Состояние по умолчанию
        /// </summary>
        public void AceTooltip_Default()
        {
            _aceTooltip.PostStateMachineEvent("default");
        }
        /// <summary>
        /// Всплывающий тултип с вопросиком
        /// </summary>
        public void AceTooltip_Show()
        {
            // Posted by ShowAceTooltip after the tooltip node is made visible.
            _aceTooltip.PostStateMachineEvent("show");
        }
        /// <summary>
        /// Тултип не скрывается без скрытия горящего туза
        /// </summary>
        public void AceTooltip_Static()
        {
            _aceTooltip.PostStateMachineEvent("static");
        }
        /// <summary>
        /// Скрывает тултип
        /// </summary>
        public void AceTooltip_Hide()
        {
            // Posted by OnTouchAnywhere. HandleAcesIndication and StopAceIndication hide the
            // tooltip node directly instead.
            _aceTooltip.PostStateMachineEvent("hide");
        }
        /// <summary>
        /// Нажатие кнопки конектс
        /// </summary>
        public void ConnectBtn_Up()
        {
            _connectBtn.PostStateMachineEvent("up");
        }
        /// <summary>
        /// Хард бат закрывает таблицу лидеров 
        /// </summary>
        public void OkBtn_Up()
        {
            _okBtn.PostStateMachineEvent("up");
        }
        /// <summary>
        /// Кнопка открывает полный список 
        /// </summary>
        public void LTButton_Up()
        {
            _lTButton.PostStateMachineEvent("up");
        }
        /// <summary>
        /// История и награды 
        /// </summary>
        public void HistoryBtn_Up()
        {
            _historyBtn.PostStateMachineEvent("up");
        }
        /// <summary>
        /// Прячет меню 
        /// </summary>
        public void Menu_HideMenu()
        {
            // Posted by MenuHandler.CloseMenu and by ShowState for NoContest.
            _menu.PostStateMachineEvent("HideMenu");
        }
        public void Menu_ShowMenu()
        {
            _menu.PostStateMachineEvent("ShowMenu");
        }
        /// <summary>
        /// Прячет подпанели 
        /// </summary>
        public void RedPanel_ShowEmpty()
        {
            // The empty red panel is the menu's home view, used when ContestMenuMode is Normal.
            _redPanel.PostStateMachineEvent("ShowEmpty");
        }
        public void RedPanel_ShowChooseGame()
        {
            _redPanel.PostStateMachineEvent("ShowChooseGame");
        }
        public void RedPanel_ShowAllPrizes()
        {
            _redPanel.PostStateMachineEvent("ShowAllPrizes");
        }
        public void RedPanel_ShowTop3()
        {
            _redPanel.PostStateMachineEvent("ShowTop3");
        }
        /// <summary>
        /// Не закрытая кнопка Tournamania без призового фонда джекпота
        /// </summary>
        public void MenuTournamania_Up()
        {
            // Used by the Shrink setter when the jackpot bar is off.
            _menuTournamania.PostStateMachineEvent("up");
        }
        /// <summary>
        /// Не закрытая кнопка Tournamania с призовым фондом джекпота
        /// </summary>
        public void MenuTournamania_UpForJackpot()
        {
            // Used by the Shrink setter when the jackpot bar is on.
            _menuTournamania.PostStateMachineEvent("upForJackpot");
        }
        /// <summary>
        /// Не закрытая кнопка для перехода на другой контест
        /// </summary>
        public void MenuSwitchGameBtn_Up()
        {
            _menuSwitchGameBtn.PostStateMachineEvent("up");
        }
        /// <summary>
        /// Закрытая кнопка для перехода на другой контест
        /// </summary>
        public void MenuSwitchGameBtn_Selected()
        {
            // MenuHandler.UpdateSwitchButton picks among "up", "selected" and "dis" for this
            // button.
            _menuSwitchGameBtn.PostStateMachineEvent("selected");
        }
        /// <summary>
        /// Закрытая кнопка для перехода на другой контест
        /// </summary>
        public void MenuSwitchGameBtn_Dis()
        {
            // The "dis" state is paired with setting the button's Disabled flag, so it looks and
            // behaves unavailable.
            _menuSwitchGameBtn.PostStateMachineEvent("dis");
        }
        /// <summary>
        /// Не закрытая кнопка для перехода в Топ-3
        /// </summary>
        public void MenuTop3Btn_Up()
        {
            _menuTop3Btn.PostStateMachineEvent("up");
        }
        /// <summary>
        /// Закрытая кнопка для перехода в Топ-3
        /// </summary>
        public void MenuTop3Btn_Selected()
        {
            _menuTop3Btn.PostStateMachineEvent("selected");
        }
        /// <summary>
        /// Не закрытая кнопка для перехода в список всех призов 
        /// </summary>
        public void MenuAllPrizesBtn_Up()
        {
            _menuAllPrizesBtn.PostStateMachineEvent("up");
        }
        /// <summary>
        /// Закрытая кнопка для перехода в список всех призов
        /// </summary>
        public void MenuAllPrizesBtn_Selected()
        {
            _menuAllPrizesBtn.PostStateMachineEvent("selected");
        }
        /// <summary>
        /// Прячет крестик кнопки меню
        /// </summary>
        public void MoreBtn_Up()
        {
            // Posted after the menu closes; MoreBtn_Up2 is posted after it opens.
            _moreBtn.PostStateMachineEvent("up");
        }
        /// <summary>
        /// Показывает кнопку назад
        /// </summary>
        public void MoreBtn_Up2()
        {
            _moreBtn.PostStateMachineEvent("up2");
        }
        /// <summary>
        /// Прячет фон меню
        /// </summary>
        public void BlackShadow_HideShadow()
        {
            _blackShadow.PostStateMachineEvent("HideShadow");
        }
        /// <summary>
        /// Показывает фон меню
        /// </summary>
        public void BlackShadow_ShowShadow()
        {
            // CloseRedPanelMenu uses this variant when Shrink is off and the jackpot variant when
            // it is on.
            _blackShadow.PostStateMachineEvent("ShowShadow");
        }
        /// <summary>
        /// Показывает фон меню с режимом для меню при джекпоте отображающегося
        /// </summary>
        public void BlackShadow_ShowShadowForJackpot()
        {
            _blackShadow.PostStateMachineEvent("ShowShadowForJackpot");
        }
        /// <summary>
        /// Закрытие меню
        /// </summary>
        public void BackBtn_Up()
        {
            _backBtn.PostStateMachineEvent("up");
        }

        /// <summary>
        /// Scene nodes bound by InitializeComponents. They are public fields so the nested
        /// MenuHandler and the state helpers can reach them directly.
        /// </summary>
        public ControlNode _panelRoot;
        public ControlNode _tube;
        public ButtonNode _openBtn;
        public ButtonNode _btnBackToWidget;
        public ButtonNode _closeBtn;
        public ControlNode _snlContainer;
        public ControlNode _blastContainer;
        public ControlNode _hOContainer;
        public ControlNode _panelsContainer;
        public NinePatchNode _brownLine;
        public ContainerNode _userIconContainer;
        public ButtonNode _snlBtn;
        public ButtonNode _blastBtn;
        public ButtonNode _hObtn;
        public ProgressBarNode _greenLine;
        public BitmapTextNode _prizeTxt;
        public BitmapTextNode _txtPrizePoolTitle;
        public BitmapTextNode _timerTxt;
        public WidgetNode _touchObjectPrizePool;
        public ContainerNode _aceContainer;
        public WidgetNode _touchObjectAceIndication;
        public MultilineBitmapTextNode _txtUnderMaintenance;
        public MultilineBitmapTextNode _txtMinLevel;
        public ContainerNode _minLevelTexts;
        public MultilineBitmapTextNode _txtConnectWinMore;
        public ButtonNode _connectBtn;
        public MultilineBitmapTextNode _txtKeepPlaying;
        public ButtonNode _okBtn;
        public MultilineBitmapTextNode _txtTooPopular;
        public ButtonNode _lTButton;
        public MultilineBitmapTextNode _txtComingSoon;
        public MultilineBitmapTextNode _txtCheckIfWinner;
        public MultilineBitmapTextNode _txtTournamentEnded;
        public ButtonNode _historyBtn;
        public ControlNode _menu;
        public ButtonNode _moreBtn;
        public BitmapTextNode _playersTxt;
        public ContainerNode _placeItem;
        public ControlNode _blackShadow;
        public ControlNode _aceIndication;
        public ControlNode _aceTooltip;
        public MultilineBitmapTextNode _txtMinLevel_Short;
        public MultilineBitmapTextNode _txtMinLevel_Long;
        public BitmapTextNode _txtConnect;
        public BitmapTextNode _txtHistory;
        public WidgetNode _redPanel;
        public ButtonNode _menuTournamania;
        public ButtonNode _menuSwitchGameBtn;
        public ButtonNode _menuTop3Btn;
        public ButtonNode _menuAllPrizesBtn;
        public ButtonNode _backBtn;
        /// <summary>
        /// These two fields hold every text node with the matching id under their button, not just
        /// the first.
        /// </summary>
        public IReadOnlyCollection<BitmapTextNode> _okBtntxtBtnOkay;
        public IReadOnlyCollection<BitmapTextNode> _moreBtntxtMore;
        public ContainerNode _placeItemChooseGame;
        public BitmapTextNode _txtChooseGame;
        public BitmapTextNode _txtLevelRange;
        public ContainerNode _levelRangeTexts;
        public ContainerNode _placeItemAllPrizes;
        public BitmapTextNode _txtPrizeTitle;
        public BitmapTextNode _txtPlaceTitle;
        public ContainerNode _scrollBarContainer;
        public ContainerNode _placeItemTop3;
        public LayeredBitmap2TextNode _txtMainLobbySingleLine;
        public MultilineBitmapTextNode _txtMainLobby;
        public BitmapTextNode _txtLevelRange_level;

        /// <summary>
        /// Initializes ui for components
        /// </summary>
        protected override void InitializeComponents()
        {
            // Binds each field by id within an already bound parent. Order matters, because a
            // parent such as _panelRoot, _tube or _redPanel must be set before its children are
            // searched.
            _panelRoot = _sceneObject.FindById<ControlNode>("PanelRoot");
            _tube = _panelRoot.FindById<ControlNode>("Tube");
            _openBtn = _panelRoot.FindById<ButtonNode>("OpenBtn");
            _btnBackToWidget = _panelRoot.FindById<ButtonNode>("BtnBackToWidget");
            _closeBtn = _panelRoot.FindById<ButtonNode>("CloseBtn");
            _snlContainer = _panelRoot.FindById<ControlNode>("SnlContainer");
            _blastContainer = _panelRoot.FindById<ControlNode>("BlastContainer");
            _hOContainer = _panelRoot.FindById<ControlNode>("HOContainer");
            _panelsContainer = _panelRoot.FindById<ControlNode>("PanelsContainer");
            // Found under the tube rather than the panel root, so these ids only need to be unique
            // inside the tube.
            _brownLine = _tube.FindById<NinePatchNode>("BrownLine");
            _userIconContainer = _tube.FindById<ContainerNode>("UserIconContainer");
            _snlBtn = _snlContainer.FindById<ButtonNode>("SnlBtn");
            _blastBtn = _blastContainer.FindById<ButtonNode>("BlastBtn");
            _hObtn = _hOContainer.FindById<ButtonNode>("HObtn");
            _greenLine = _panelsContainer.FindById<ProgressBarNode>("GreenLine");
            _prizeTxt = _panelsContainer.FindById<BitmapTextNode>("PrizeTxt");
            _txtPrizePoolTitle = _panelsContainer.FindById<BitmapTextNode>("txtPrizePoolTitle");
            _timerTxt = _panelsContainer.FindById<BitmapTextNode>("TimerTxt");
            _touchObjectPrizePool = _panelsContainer.FindById<WidgetNode>("TouchObjectPrizePool");
            _aceContainer = _panelsContainer.FindById<ContainerNode>("AceContainer");
            _touchObjectAceIndication = _panelsContainer.FindById<WidgetNode>("TouchObjectAceIndication");
            _txtUnderMaintenance = _panelsContainer.FindById<MultilineBitmapTextNode>("txtUnderMaintenance");
            _txtMinLevel = _panelsContainer.FindById<MultilineBitmapTextNode>("txtMinLevel");
            _minLevelTexts = _panelsContainer.FindById<ContainerNode>("MinLevelTexts");
            _txtConnectWinMore = _panelsContainer.FindById<MultilineBitmapTextNode>("txtConnectWinMore");
            _connectBtn = _panelsContainer.FindById<ButtonNode>("ConnectBtn");
            _txtKeepPlaying = _panelsContainer.FindById<MultilineBitmapTextNode>("txtKeepPlaying");
            _okBtn = _panelsContainer.FindById<ButtonNode>("OkBtn");
            _txtTooPopular = _panelsContainer.FindById<MultilineBitmapTextNode>("txtTooPopular");
            _lTButton = _panelsContainer.FindById<ButtonNode>("LTButton");
            _txtComingSoon = _panelsContainer.FindById<MultilineBitmapTextNode>("txtComingSoon");
            _txtCheckIfWinner = _panelsContainer.FindById<MultilineBitmapTextNode>("txtCheckIfWinner");
            _txtTournamentEnded = _panelsContainer.FindById<MultilineBitmapTextNode>("txtTournamentEnded");
            _historyBtn = _panelsContainer.FindById<ButtonNode>("HistoryBtn");
            _menu = _panelsContainer.FindById<ControlNode>("Menu");
            _moreBtn = _panelsContainer.FindById<ButtonNode>("MoreBtn");
            _playersTxt = _panelsContainer.FindById<BitmapTextNode>("PlayersTxt");
            _placeItem = _panelsContainer.FindById<ContainerNode>("PlaceItem");
            _blackShadow = _panelsContainer.FindById<ControlNode>("BlackShadow");
            _aceIndication = _aceContainer.FindById<ControlNode>("AceIndication");
            _aceTooltip = _aceContainer.FindById<ControlNode>("AceTooltip");
            _txtMinLevel_Short = _minLevelTexts.FindById<MultilineBitmapTextNode>("txtMinLevel_Short");
            _txtMinLevel_Long = _minLevelTexts.FindById<MultilineBitmapTextNode>("txtMinLevel_Long");
            _txtConnect = _connectBtn.FindById<BitmapTextNode>("txtConnect");
            _txtHistory = _historyBtn.FindById<BitmapTextNode>("txtHistory");
            _redPanel = _menu.FindById<WidgetNode>("RedPanel");
            _menuTournamania = _menu.FindById<ButtonNode>("MenuTournamania");
            _menuSwitchGameBtn = _menu.FindById<ButtonNode>("MenuSwitchGameBtn");
            _menuTop3Btn = _menu.FindById<ButtonNode>("MenuTop3Btn");
            _menuAllPrizesBtn = _menu.FindById<ButtonNode>("MenuAllPrizesBtn");
            _backBtn = _blackShadow.FindById<ButtonNode>("BackBtn");
            _okBtntxtBtnOkay = _okBtn.FindAllById<BitmapTextNode>("txtBtnOkay");
            _moreBtntxtMore = _moreBtn.FindAllById<BitmapTextNode>("txtMore");
            _placeItemChooseGame = _redPanel.FindById<ContainerNode>("PlaceItemChooseGame");
            _txtChooseGame = _redPanel.FindById<BitmapTextNode>("txtChooseGame");
            _txtLevelRange = _redPanel.FindById<BitmapTextNode>("txtLevelRange");
            _levelRangeTexts = _redPanel.FindById<ContainerNode>("LevelRangeTexts");
            _placeItemAllPrizes = _redPanel.FindById<ContainerNode>("PlaceItemAllPrizes");
            _txtPrizeTitle = _redPanel.FindById<BitmapTextNode>("txtPrizeTitle");
            _txtPlaceTitle = _redPanel.FindById<BitmapTextNode>("txtPlaceTitle");
            _scrollBarContainer = _redPanel.FindById<ContainerNode>("ScrollBarContainer");
            _placeItemTop3 = _redPanel.FindById<ContainerNode>("PlaceItemTop3");
            _txtMainLobbySingleLine = _menuTournamania.FindById<LayeredBitmap2TextNode>("txtMainLobbySingleLine");
            _txtMainLobby = _menuTournamania.FindById<MultilineBitmapTextNode>("txtMainLobby");
            _txtLevelRange_level = _levelRangeTexts.FindById<BitmapTextNode>("txtLevelRange_level");

            // The base call comes after every field is bound.
            base.InitializeComponents();
        }

        #region MenuHandler

        public partial class MenuHandler : ICancellable, IDisposable
        {
            /// <summary>
            /// Handles the panel's pull-down menu. It toggles open and closed from the more and
            /// back buttons, switches the red panel between home, top three, all prizes and game
            /// switching, and fills those views from the latest contest. While open it is
            /// registered with the navigation stack and the panel's own touches are blocked.
            /// </summary>
            public event Action OpenTournamania = () => { };
            public event Action<bool> StateChanged = a => { };

            private readonly TournamaniaGamePanel _panel;
            private readonly UIFactory _uiFactory;
            private readonly INavigationStack _navigationStack;

            /// <summary>
            /// Guards OpenMenu and CloseMenu, so navigation registration and touch blocking happen
            /// once per open and close.
            /// </summary>
            private bool _isMenuOpen;
            /// <summary>
            /// Latest contest from Update. It is stored even while the menu is closed, so OpenMenu
            /// can fill the views from it.
            /// </summary>
            private ContestInfoModel _ci;
            /// <summary>
            /// Current red panel view. Normal means the menu home, with no sub-view selected.
            /// </summary>
            private ContestMenuMode _menuMode;
            private TournamaniaTopUser[] _top3UserIcons;
            private TableNode _prizesScroll;
            private TableNode _switchGamesScroll;
            /// <summary>
            /// Set from the game list in UpdateSwitchGames. It stays false, and the switch button
            /// disabled, until a non-empty list arrives.
            /// </summary>
            private bool _isGameSwitchPossible;

            public MenuHandler(TournamaniaGamePanel tournamaniaGamePanel, UIFactory uiFactory, INavigationStack navigationStack)
            {
                _uiFactory = uiFactory;
                _navigationStack = navigationStack;
                _panel = tournamaniaGamePanel;

                // The more and back buttons share one toggle handler, so either one opens a closed
                // menu or closes an open one.
                _panel._moreBtn.Clicked += MoreBtnOnClicked;
                _panel._backBtn.Clicked += MoreBtnOnClicked;
                _panel._menuAllPrizesBtn.Clicked += OnAllPrizesMenuOpen;
                _panel._menuSwitchGameBtn.Clicked += OnSwitchGameMenuOpen;
                _panel._menuTop3Btn.Clicked += OnTop3MenuOpen;
                _panel._menuTournamania.Clicked += () => OpenTournamania();

                // The three views are built once, up front. Later updates only replace their data
                // models.
                CreateTop3();
                CreateAllPrizes();
                CreateSwitchGames();
            }

            private void CreateSwitchGames()
            {
                // The game grid lives under _placeItemChooseGame, and its single column is set to
                // stretch across the width.
                _switchGamesScroll = MvcUtils.CreateStaticGrid<SwitchGameIcon, GameIconViewModel>(_uiFactory, _panel._placeItemChooseGame, 1);
                _switchGamesScroll.DefaultColumnResizeMode = ResizeMode.Stretch;
                _switchGamesScroll.SetColumnResizeMode(0, ResizeMode.Stretch);
            }

            private void CreateAllPrizes()
            {
                _prizesScroll = MvcUtils.CreateEmptyScroll<TournamaniaAllPrizeItem, ContestDistributionModel>(
                                                                                 _uiFactory,
                                                                                 _panel._placeItemAllPrizes,
                                                                                 _panel._scrollBarContainer,
                                                                                 _panel.ContentManager,
                                                                                 1);
                // Tints the scroll bar with translucent black (alpha 96 of 255). This expects the
                // scroll bar container to hold a container nested inside a container.
                _panel._scrollBarContainer.GetFirstChild<ContainerNode>().GetFirstChild<ContainerNode>().TransformModel.Color = new Color(0, 0, 0, 96);
            }

            private void UpdateMenuButtons()
            {
                // Resets the two view buttons to "up" and refreshes the switch button, then marks
                // only the current mode's button as selected. Example: Top3Open leaves all prizes
                // up, selects top three and shows the top-three red panel.
                _panel.MenuAllPrizesBtn_Up();
                _panel.MenuTop3Btn_Up();
                UpdateSwitchButton();
                switch (_menuMode)
                {
                    case ContestMenuMode.Normal:

                        _panel.RedPanel_ShowEmpty();
                        break;
                    case ContestMenuMode.SwitchGamesOpen:

                        _panel.MenuSwitchGameBtn_Selected();
                        _panel.RedPanel_ShowChooseGame();
                        break;
                    case ContestMenuMode.AllPrizesOpen:

                        _panel.MenuAllPrizesBtn_Selected();
                        _panel.RedPanel_ShowAllPrizes();
                        break;
                    case ContestMenuMode.Top3Open:

                        _panel.MenuTop3Btn_Selected();
                        _panel.RedPanel_ShowTop3();
                        break;
                }
            }

            /// <summary>
            /// Each view handler only sets the mode and redraws; none of them opens the menu.
            /// </summary>
            private void OnTop3MenuOpen()
            {
                _menuMode = ContestMenuMode.Top3Open;
                UpdateMenuButtons();
            }

            private void OnSwitchGameMenuOpen()
            {
                _menuMode = ContestMenuMode.SwitchGamesOpen;
                UpdateMenuButtons();
            }

            private void OnAllPrizesMenuOpen()
            {
                _menuMode = ContestMenuMode.AllPrizesOpen;
                UpdateMenuButtons();
            }

            /// <summary>
            /// Toggles the menu and then selects all prizes. The prize pool is disabled while the
            /// menu is open, so this normally runs from the closed state and ends with the menu
            /// open on all prizes.
            /// </summary>
            public void OnPrizePoolClick()
            {
                MoreBtnOnClicked();
                OnAllPrizesMenuOpen();
            }

            /// <summary>
            /// Either opens or closes based on _isMenuOpen. Both targets also check the flag
            /// themselves.
            /// </summary>
            private void MoreBtnOnClicked()
            {
                if (!_isMenuOpen)
                    OpenMenu();
                else
                    CloseMenu();
            }

            /// <summary>
            /// Закрывает меню 
            /// </summary>
            public void CloseMenu()
            {
                if (_isMenuOpen)
                {
                    // Unregistering pairs with the Register call in OpenMenu, so the menu is on
                    // the navigation stack only while open.
                    _navigationStack.Unregister(this);
                    _isMenuOpen = false;
                    _panel.Menu_HideMenu();
                    _panel.BlackShadow_HideShadow();
                    // Gives touches back to the rows, prize pool and close button before listeners
                    // hear about the close.
                    _panel.BlockPanelTouchEvents(true);
                    StateChanged(_isMenuOpen);

                    _panel.MoreBtn_Up();
                }
            }

            /// <summary>
            /// Открывает меню 
            /// </summary>
            private void OpenMenu()
            {
                // Opens the menu at its home view and blocks panel touches. It then fills the
                // views from the stored contest, which must have arrived through Update before the
                // menu can be opened.
                if (!_isMenuOpen)
                {
                    _navigationStack.Register(this);
                    _isMenuOpen = true;
                    // Resets to the home view and shows the menu with the right shadow before
                    // listeners hear about the open.
                    CloseRedPanelMenu();
                    _panel.BlockPanelTouchEvents(false);
                    StateChanged(_isMenuOpen);

                    _panel.MoreBtn_Up2();
                    // The flag is already true, so this Update runs past its early return and
                    // fills all three views.
                    Update(_ci); // to handle GameSwitcher
                }
            }

            /// <summary>
            /// Закрывает меню обратно на домашку
            /// </summary>
            private void CloseRedPanelMenu()
            {
                // Returns to the home view inside an open menu, without closing the menu.
                _menuMode = ContestMenuMode.Normal;
                UpdateMenuButtons();
                _panel.Menu_ShowMenu();

                // Reads the panel's jackpot flag so the shadow matches the current layout.
                if (_panel._shrink)
                    _panel.BlackShadow_ShowShadowForJackpot();
                else
                    _panel.BlackShadow_ShowShadow();
            }

            /// <summary>
            /// Updates whole panel data
            /// </summary>
            /// <param name="ci"></param>
            public void Update(ContestInfoModel ci)
            {
                // Always stores the contest, but updates the views only while the menu is open. A
                // closed menu defers the work to the next OpenMenu.
                _ci = ci;
                if (!_isMenuOpen)
                    return;
                // Each view expects its part of the contest to be present: the top three, the
                // prize distribution with its level range, and the game list.
                UpdateTop3(ci.Top3);
                UpdateAllPrizes(ci.PrizeDistribution, ci.LevelFrom, ci.LevelTo);
                UpdateSwitchGames(ci.Games);
            }

            private void UpdateSwitchGames(GameIconViewModel[] games)
            {
                // An empty game list disables the switch button, and the grid then gets eight
                // empty slots.
                _isGameSwitchPossible = games.Length > 0;
                UpdateSwitchButton();
                // The grid gets the rearranged eight-slot array, wrapped with the value 2.
                _switchGamesScroll.DataModel = new WrappedListModel<GameIconViewModel>(CustomLayout(games), 2);
            }

            /// <summary>
            /// Capacity of the game grid. Games beyond the eighth are dropped.
            /// </summary>
            private const int MaxIconsCount = 8; // 4x2

            private static GameIconViewModel[] CustomLayout(GameIconViewModel[] games)
            {
                var tmp = new GameIconViewModel[MaxIconsCount];
                // Games 0–3 go to even slots and games 4–7 to odd slots, so slot pair k holds
                // games k and k + 4. Example: six games A–F give [A, E, B, F, C, null, D, null].
                // Unused slots stay null.
                for (int i = 0; i < Math.Min(games.Length, MaxIconsCount); i++)
                {
                    if (i < 4)
                        tmp[i * 2] = games[i];
                    else
                    {
                        tmp[(i - 4) * 2 + 1] = games[i];
                    }
                }
                return tmp;
            }

            /// <summary>
            /// With no games, the button is put in the "dis" state and made unclickable. Otherwise
            /// it is shown as selected while the switch view is open, or as up otherwise, and made
            /// clickable.
            /// </summary>
            private void UpdateSwitchButton()
            {
                if (!this._isGameSwitchPossible)
                {
                    this._panel.MenuSwitchGameBtn_Dis();
                    this._panel._menuSwitchGameBtn.Disabled = true;
                }
                else
                {
                    if (this._menuMode == ContestMenuMode.SwitchGamesOpen)
                        this._panel.MenuSwitchGameBtn_Selected();
                    else
                        this._panel.MenuSwitchGameBtn_Up();

                    this._panel._menuSwitchGameBtn.Disabled = false;
                }
            }

            /// <summary>
            /// The level range template from _txtLevelRange_level gets levelFrom as {0} and levelTo
            /// as {1}. The prize list is replaced as a whole.
            /// </summary>
            private void UpdateAllPrizes(List<ContestDistributionModel> prizeDistribution, int levelFrom, int levelTo)
            {
                _panel._txtLevelRange.TextLineRenderer.Text = string.Format(_panel._txtLevelRange_level.GetVisualText(), levelFrom, levelTo);
                _prizesScroll.DataModel = new SimpleListModel<ContestDistributionModel>(prizeDistribution);
            }

            /// <summary>
            /// Shows one icon per top-three entry and hides the rest up to PlayersCount. Example:
            /// two entries show icons 0 and 1 and hide icon 2. This expects _top3UserIcons to hold
            /// PlayersCount icons and top3 to have no more entries than that.
            /// </summary>
            private void UpdateTop3(ContestUserInfoModel[] top3)
            {
                for (int i = 0; i < top3.Length; i++)
                {
                    _top3UserIcons[i].SetData(top3[i]);
                    _top3UserIcons[i].Hidden = false;
                }
                for (int i = top3.Length; i < TournamaniaGamePanel.PlayersCount; i++)
                {
                    _top3UserIcons[i].Hidden = true;
                }
            }

            #region Cancelable

            /// <summary>
            /// Steps back one level per call. An open sub-view returns to the menu home and keeps
            /// the menu open, while the home view closes the menu. CloseMenu does nothing when the
            /// menu is already closed.
            /// </summary>
            public void Cancel()
            {
                if (_menuMode != ContestMenuMode.Normal)
                    CloseRedPanelMenu();
                else
                    CloseMenu();
            }

            #endregion

            #region Disposable

            /// <summary>
            /// Disposal only closes the menu, if it is open; event subscriptions on the panel's
            /// buttons stay in place.
            /// </summary>
            public void Dispose()
            {
                CloseMenu();
            }

            #endregion
        }

        #endregion
    }
}
