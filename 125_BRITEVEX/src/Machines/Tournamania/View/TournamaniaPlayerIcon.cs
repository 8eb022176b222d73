/*
 * Drives a tournament player nameplate with a small and a big variant inside one scene object,
 * switching each by posting named events to its state machine. SetData fills the name, avatar,
 * points, prize, rank and connection text from a contest user model, and draws into whichever
 * variant the open flag selects. Open and Close toggle between the variants, move the single web
 * avatar node between the two avatar containers and rescale it. A touch-up on the root widget
 * toggles the open state, and a timer started by Open closes it again. Several scene text nodes
 * serve only as sources of template strings.
 */
using System;
using Monosyne;
using Monosyne.Components;
using Monosyne.Content;
using Monosyne.Events;
using Monosyne.Ext;
using Monosyne.Ext.Utils;
using Monosyne.Renderers;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using SF.Common.Network;
using SF.Common.UI;
using SF.Common.UI.Controls.V3;
using BRITEVEX.Contracts.Session;
using BRITEVEX.Contracts.Settings;
using BRITEVEX.Tournamania.API.Model;

namespace BRITEVEX.Machines.Tournamania.View
{
    /// <summary>
    /// InitializeComponents looks up this scene's nodes by id.
    /// </summary>
    [SceneResource("IngameTournamania/scenePlayer@.object", ScreenConstructor.Default)]
    public class TournamaniaPlayerIcon : UIControlV3
    {
        private readonly IGameSession _gameSession;
        /// <summary>
        /// The one avatar image node: the small avatar container holds it while closed and the big
        /// one while open, and Open and Close move it between them.
        /// </summary>
        private readonly WebImageNode _webImageControl;
        /// <summary>
        /// Size of the small avatar container, captured once at construction. It is the size
        /// requested for social avatar URLs and the divisor for the open-state scale in
        /// UpdateAvaSize.
        /// </summary>
        private readonly Size _defaultIconSize;
        /// <summary>
        /// Started by Open and stopped by Close; when it elapses it calls Close, so an opened icon
        /// folds itself back unless it is closed first.
        /// </summary>
        private readonly GameTimer _iconDisplayTimer;
        private readonly ISocialNetworkSettings _settings;
        /// <summary>
        /// True while the big variant is shown. The state names, the color target and the avatar
        /// placement all key off this flag.
        /// </summary>
        private bool _isOpen;
        ContestUserInfoModel _player;
        public event Action Opened = () => { };
        /// <summary>
        /// Set by ShowMaximizedIcon and cleared by ShowMinimizedIcon. UpdateConnectedIcon posts
        /// connection states only while it is true and Shrink is false.
        /// </summary>
        private bool _shrink;
        private bool _connected;
        private bool _maximized;

        /// <summary>
        /// Scene nodes assigned in InitializeComponents. The suffixed connection and name nodes and
        /// the small rank template nodes are only read through GetVisualText, as sources of the
        /// strings copied into the visible nodes.
        /// </summary>
        public WidgetNode _playerModes;
        public WidgetNode _nameplate;
        public WidgetNode _nameplateBig;
        public BitmapTextNode _txtPTSValue;
        public BitmapTextNode _winVlaue;
        public BitmapTextNode _txtWin;
        public BitmapTextNode _txtPTSValueBig;
        public SpriteNode _connectSocialtImg;
        public MultilineBitmapTextNode _playerConnectionTxt;
        public MultilineBitmapTextNode _playerConnectionTxt_playerConnected;
        public MultilineBitmapTextNode _playerConnectionTxt_playerNotConnected;
        public MultilineBitmapTextNode _playerConnectionTxt_youConnected;
        public MultilineBitmapTextNode _playerConnectionTxt_youNotConnected;
        public BitmapTextNode _nameTxt;
        public BitmapTextNode _nameTxt_txtPlayerMe;
        public ContainerNode _nameplateUserAva;
        public ContainerNode _nameplateBigUserAva;
        public BitmapTextNode _nameplatetxtPTS;
        public BitmapTextNode _nameplateBigtxtPTS;
        public MultilineBitmapTextNode _nameplateRankTxtMultiline;
        public MultilineBitmapTextNode _nameplateBigRankTxtMultiline;
        public MultilineBitmapTextNode _nameplateRankTxt;
        public MultilineBitmapTextNode _nameplateBigRankTxt;
        public ContainerNode _nameplaterank;
        public ContainerNode _nameplateBigrank;
        public MultilineBitmapTextNode _nameplaterankRankTxt_win_to_rank;
        public MultilineBitmapTextNode _nameplateBigrankRankTxt_win_to_rank;
        public MultilineBitmapTextNode _nameplaterankRankTxt_MaxPlayers;
        public MultilineBitmapTextNode _nameplateBigrankRankTxt_MaxPlayers;

        public TournamaniaPlayerIcon(ContainerNode node, WebImageLoader webImageLoader, IGameSession gameSession,
            ISocialNetworkSettings settings, IHierarchicContentManager contentManager)
            : base(node, contentManager)
        {
            _gameSession = gameSession;
            _settings = settings;
            
            // The avatar starts in the small container, matching the closed state of _isOpen.
            _webImageControl = new WebImageNode(Game, webImageLoader, true);
            _nameplateUserAva.AddChild(_webImageControl);

            // Read before any scaling is applied, so it stays the reference size for every later
            // scale computation.
            _defaultIconSize = _nameplateUserAva.BoundingRect.Size();

            // Only the touch-up phase toggles the icon; the filter ignores other touch events.
            _playerModes.TouchEvent += delegate(WidgetNode w, AbstractTouchEvent e)
            {
                e.FilterEvent<UpEvent>(RootSceneObjectOnTouchUp);
            };

            // The timer is stopped right after creation, so it runs only once Open starts it.
            // Close is a no-op if the icon is already closed, so a late tick is harmless.
            _iconDisplayTimer = new GameTimer(10000);
            _iconDisplayTimer.Stop();
            _iconDisplayTimer.Elapsed += Close;
            // Starts hidden with no player. _player stays null until SetData receives a non-null
            // model, and Open and Close read it through UpdateIconColor.
            SetData(null, false);
        }

        /// <summary>
        /// Switches both variants between their jackpot layouts, then re-evaluates the connection
        /// state, which UpdateConnectedIcon skips while Shrink is true.
        /// </summary>
        public bool Shrink
        {
            get { return _shrink; }
            set
            {
                _shrink = value;
                if (value)
                {
                    NameplateBig_ShowWithJackpot();
                    Nameplate_ShowWithJackpot();
                }
                else
                {
                    NameplateBig_ShowWithoutJackpot();
                    Nameplate_ShowWithoutJackpot();
                }
                UpdateConnectedIcon();
            }
        }

        /// <summary>
        /// Touchability maps onto the Disabled flag of the root widget, which also carries the
        /// touch handler.
        /// </summary>
        public bool IsTouchable
        {
            get { return !_playerModes.Disabled; }
            set { _playerModes.Disabled = !value; }
        }

        /// <summary>
        /// The setter refreshes the big nameplate's connection state right away. That refresh only
        /// takes effect when the big variant was last drawn and Shrink is off.
        /// </summary>
        public bool Connected
        {
            get { return _connected; }
            set
            {
                _connected = value;
                UpdateConnectedIcon();
            }
        }

        /// <summary>
        /// Mirrors Open in reverse. The _isOpen guard keeps the DrawOrder changes paired, so
        /// repeated calls never stack offsets. The avatar returns to the small container before the
        /// recolor and the scale reset to 1,1, and the timer is stopped so it cannot fire another
        /// Close.
        /// </summary>
        public void Close()
        {
            if (!_isOpen)
            {
                return;
            }
            _isOpen = false;
            DrawOrder -= 1000;
            _nameplateBigUserAva.RemoveChild(_webImageControl, ComponentRemoveMode.Original);
            _nameplateUserAva.AddChild(_webImageControl);
            UpdateIconColor();
            UpdateAvaSize();
            
            _playerModes.PostStateMachineEvent(GetStateName(_isOpen, PlayerIconState.Normal));

            _iconDisplayTimer.Stop();
        }

        /// <summary>
        /// Lifts DrawOrder by 1000 for as long as the icon is open, moves the avatar into the big
        /// container and redraws the big variant from _player. No points are passed, so the small
        /// nameplate's current points text is reused. Opened fires before the avatar is rescaled
        /// and the auto-close timer starts. Needs a prior SetData with a player.
        /// </summary>
        public void Open()
        {
            if (_isOpen)
            {
                return;
            }
            _isOpen = true;
            DrawOrder += 1000;
            
            _nameplateUserAva.RemoveChild(_webImageControl, ComponentRemoveMode.Original);
            _nameplateBigUserAva.AddChild(_webImageControl);
            UpdateIconColor();
            ShowMaximizedIcon(_player);

            _playerModes.PostStateMachineEvent(GetStateName(_isOpen, PlayerIconState.Normal));
            Opened();
            UpdateAvaSize();
            _iconDisplayTimer.Start();
        }

        /// <summary>
        /// Declared async void, so callers cannot await it, and a second call can begin while the
        /// first still waits on a flip animation. With a flip, the content update runs between the
        /// awaited FlipStart and FlipFinish events, so the new data appears mid-animation.
        /// </summary>
        public async void SetData(ContestUserInfoModel player, bool isPanelOpened)
        {
            if (player != null)
            {
                Hidden = false;

                // The flip plays only when the SnId differs from the previous player and the panel
                // is opened. Example: previous SnId A, new SnId B, panel opened and icon closed
                // gives ShowSmallStartFlip, the update, then ShowSmallFinishFlip. Refreshing the
                // same SnId updates in place.
                bool isSameUser = _player != null && _player.SnId == player.SnId;
                _player = player;
                UpdateIconColor();

                if (!isSameUser && isPanelOpened)
                {
                    await _playerModes.PostStateMachineEventAsync(GetStateName(_isOpen, PlayerIconState.FlipStart));
                }

                // Default name, which the local-player branch below may replace.
                _nameTxt.SetTrimmedText(player.IsMe ? _nameTxt_txtPlayerMe.GetVisualText() : player.Name);
                // Social players get a URL avatar sized for the small container, with the sprite
                // sheet cleared first. Other players show the model's standalone sprite sheet
                // instead.
                if (player.IsSocialNetwork)
                {
                    _webImageControl.SetSpriteFrameSheetReference(null);
                    _webImageControl.Url = player.GetAvatarForSize(_defaultIconSize);
                }
                else
                {
                    _webImageControl.SetSpriteFrameSheetReference(player.StandaloneAvatar);
                }

                // The local player counts as connected only when the session has a social profile
                // and the model is a social network player. Otherwise the name becomes the
                // settings first name for an associated user, or else the "me" label text.
                if (player.IsMe)
                {
                    if (!_gameSession.LoginMode.HasSocialProfile || !player.IsSocialNetwork)
                    {
                        Connected = false;
                        string value = _settings.IsAssociatedUser(_gameSession.UserId) ?
                            _settings.FirstName : _nameTxt_txtPlayerMe.GetVisualText();
                        _nameTxt.SetTrimmedText(value);
                        _playerConnectionTxt.TextBlockRenderer.Text = _playerConnectionTxt_youNotConnected.GetVisualText();
                    }
                    else
                    {
                        Connected = true;
                        _playerConnectionTxt.TextBlockRenderer.Text = _playerConnectionTxt_youConnected.GetVisualText();
                    }
                }
                else if (player.IsSocialNetwork)
                {
                    Connected = true;
                    _playerConnectionTxt.TextBlockRenderer.Text = _playerConnectionTxt_playerConnected.GetVisualText();
                }
                else
                {
                    Connected = false;
                    _playerConnectionTxt.TextBlockRenderer.Text = _playerConnectionTxt_playerNotConnected.GetVisualText();
                }

                // The points string is built once and handed to whichever variant is showing. The
                // prize text sits in the big nameplate and is written in both states.
                string points = player.Score.ToCommaSeparatedString();
                _winVlaue.TextLineRenderer.Text = player.Prize.ToShortenedString(4);
                if (_isOpen)
                {
                    ShowMaximizedIcon(player, points);
                }
                else
                {
                    ShowMinimizedIcon(player, points);
                }

                if (!isSameUser && isPanelOpened)
                {
                    await _playerModes.PostStateMachineEventAsync(GetStateName(_isOpen, PlayerIconState.FlipFinish));
                }
                // The final Normal event settles the widget in the plain ShowBig or ShowSmall
                // state, whether or not a flip ran.
                _playerModes.PostStateMachineEvent(GetStateName(_isOpen, PlayerIconState.Normal));
                
            }
            else
            {
                // A null player only hides the icon; the previous _player is kept.
                Hidden = true;
            }
        }

        private void RootSceneObjectOnTouchUp()
        {
            if (_isOpen)
            {
                Close();
            }
            else
            {
                Open();
            }
        }

        /// <summary>
        /// Builds the state machine event name. Example: open with FlipStart gives
        /// "ShowBigStartFlip", closed with FlipFinish gives "ShowSmallFinishFlip", and closed with
        /// Normal gives "ShowSmall".
        /// </summary>
        private static string GetStateName(bool isOpen, PlayerIconState flip)
        {
            string state = isOpen ? "Big" : "Small";
            string suffix = flip == PlayerIconState.Normal ? string.Empty : flip == PlayerIconState.FlipStart ? "StartFlip" : "FinishFlip";
            return "Show" + state + suffix;
        }

        /// <summary>
        /// Posts Connected or NotConnected to the big nameplate only when it is the drawn variant
        /// and the layout is not shrunk; otherwise the call does nothing.
        /// </summary>
        private void UpdateConnectedIcon()
        {
            if (Shrink || !_maximized)
            {
                return;
            }
            if (_connected)
            {
                NameplateBig_Connected();
            }
            else
            {
                NameplateBig_NotConnected();
            }
        }

        /// <summary>
        /// Three cases: a player who has not entered gets the win-to-rank template text. A player
        /// with a rank within ContestMaxPlayers gets the rank number. Anyone else, unranked or
        /// ranked beyond the cap, gets the MaxPlayers template formatted with the cap. Example:
        /// rank 150 with cap 100 takes the third case.
        /// </summary>
        private string GetRankText(ContestUserInfoModel contestUserInfo)
        {
            if (!contestUserInfo.HasEnteredContest)
            {
                return _nameplaterankRankTxt_win_to_rank.GetVisualText();
            }
            if (contestUserInfo.HasRank && contestUserInfo.Rank <= contestUserInfo.ContestMaxPlayers)
            {
                return contestUserInfo.Rank.ToCommaSeparatedString();
            }
            return string.Format(_nameplaterankRankTxt_MaxPlayers.GetVisualText(),
                contestUserInfo.ContestMaxPlayers.ToCommaSeparatedString());
        }


        /// <summary>
        /// Colors only the variant currently shown, in priority order: loser group blue first, then
        /// pink for the local player, then gray. A local player in the loser group is therefore
        /// blue.
        /// </summary>
        private void UpdateIconColor()
        {
            if (_isOpen)
            {
                if (_player.IsPlayingContestInLooserGroup)
                {
                    NameplateBig_Blue();
                }
                else if (_player.IsMe)
                {
                    NameplateBig_Pink();
                }
                else
                {
                    NameplateBig_Gray();
                }
            }
            else
            {
                if (_player.IsPlayingContestInLooserGroup)
                {
                    Nameplate_Blue();
                }
                else if (_player.IsMe)
                {
                    Nameplate_Pink();
                }
                else
                {
                    Nameplate_Gray();
                }
            }
        }

        /// <summary>
        /// Ranks 1 to 3 show medals. Any other rank shows gold when the player is in the prize
        /// list, or gray otherwise. Rank text is written only for entered players; the others get
        /// the win-to-rank state.
        /// </summary>
        private void ShowMinimizedIcon(ContestUserInfoModel player, string points)
        {
            _maximized = false;
            _txtPTSValue.TextLineRenderer.Text = points;
            if (player.HasEnteredContest)
            {
                switch (player.Rank)
                {
                    case 1:
                        Nameplate_ShowMedal1();
                        break;
                    case 2:
                        Nameplate_ShowMedal2();
                        break;
                    case 3:
                        Nameplate_ShowMedal3();
                        break;
                    default:
                        if (player.IsInPrizeList)
                        {
                            Nameplate_ShowGold();
                        }
                        else
                        {
                            Nameplate_ShowGray();
                        }
                        break;
                }
                _nameplateRankTxt.TextBlockRenderer.Text = GetRankText(player);
            }
            else
            {
                Nameplate_ShowWintoRank();
            }
        }

        /// <summary>
        /// With no points argument, the big points text copies the small one, which keeps Open
        /// consistent with the last SetData. Both rank text nodes receive the same string, so the
        /// small variant still shows the right rank after Close.
        /// </summary>
        private void ShowMaximizedIcon(ContestUserInfoModel player, string points = null)
        {
            _maximized = true;
            _txtPTSValueBig.TextLineRenderer.Text = points ?? _txtPTSValue.TextLineRenderer.Text;
            if (player.HasEnteredContest)
            {
                int rank = player.Rank; 
                switch (rank)
                {
                    case 1:
                        NameplateBig_ShowMedal1();
                        break;
                    case 2:
                        NameplateBig_ShowMedal2();
                        break;
                    case 3:
                        NameplateBig_ShowMedal3();
                        break;
                    default:
                        if (_player.IsInPrizeList)
                        {
                            NameplateBig_ShowGold();
                        }
                        else
                        {
                            NameplateBig_ShowGray();
                        }
                        break;
                }
                // Chained assignment writes one GetRankText result into both the small and the big
                // rank nodes.
                _nameplateRankTxt.TextBlockRenderer.Text = _nameplateBigRankTxt.TextBlockRenderer.Text = GetRankText(player);
            }
            else
            {
                NameplateBig_ShowWintoRank();
            }
        }

        /// <summary>
        /// While closed, the avatar is at scale 1,1 in the small container. While open, it is
        /// scaled by the ratio of the big container to the captured small size. Example: a default
        /// width of 100 and a big container width of 160 give an x scale of 1.6.
        /// </summary>
        private void UpdateAvaSize()
        {
            var currentSize = new Vector2D(1, 1);
            if(_isOpen)
            {
                currentSize = new Vector2D(
                _nameplateBigUserAva.BoundingRect.Width / (float)_defaultIconSize.Width,
                _nameplateBigUserAva.BoundingRect.Width / (float)_defaultIconSize.Height);
            }
            _webImageControl.TransformModel.Scale = currentSize;
        }
        /// <summary>
        /// Direct triggers for the root widget. Their names match what GetStateName builds for the
        /// Normal and flip cases.
        /// </summary>
        public void PlayerModes_ShowSmallStartFlip()
        {
            _playerModes.PostStateMachineEvent("ShowSmallStartFlip");
        }
        public void PlayerModes_ShowSmallFinishFlip()
        {
            _playerModes.PostStateMachineEvent("ShowSmallFinishFlip");
        }
        public void PlayerModes_ShowSmall()
        {
            _playerModes.PostStateMachineEvent("ShowSmall");
        }
        public void PlayerModes_ShowBig()
        {
            _playerModes.PostStateMachineEvent("ShowBig");
        }
        /// <summary>
        /// Color and badge events for the small nameplate; UpdateIconColor, ShowMinimizedIcon and
        /// Shrink choose among them.
        /// </summary>
        public void Nameplate_Gray()
        {
            _nameplate.PostStateMachineEvent("Gray");
        }
        public void Nameplate_Pink()
        {
            _nameplate.PostStateMachineEvent("Pink");
        }
        public void Nameplate_Blue()
        {
            _nameplate.PostStateMachineEvent("Blue");
        }
        public void Nameplate_ShowWintoRank()
        {
            _nameplate.PostStateMachineEvent("ShowWintoRank");
        }
        public void Nameplate_ShowGray()
        {
            _nameplate.PostStateMachineEvent("ShowGray");
        }
        public void Nameplate_ShowGold()
        {
            _nameplate.PostStateMachineEvent("ShowGold");
        }
        public void Nameplate_ShowMedal1()
        {
            _nameplate.PostStateMachineEvent("ShowMedal1");
        }
        public void Nameplate_ShowMedal2()
        {
            _nameplate.PostStateMachineEvent("ShowMedal2");
        }
        public void Nameplate_ShowMedal3()
        {
            _nameplate.PostStateMachineEvent("ShowMedal3");
        }
        public void Nameplate_ShowWithoutJackpot()
        {
            _nameplate.PostStateMachineEvent("ShowWithoutJackpot");
        }
        public void Nameplate_ShowWithJackpot()
        {
            _nameplate.PostStateMachineEvent("ShowWithJackpot");
        }
        /// <summary>
        /// The same event set for the big nameplate, plus the connection states that
        /// UpdateConnectedIcon posts.
        /// </summary>
        public void NameplateBig_Gray()
        {
            _nameplateBig.PostStateMachineEvent("Gray");
        }
        public void NameplateBig_Pink()
        {
            _nameplateBig.PostStateMachineEvent("Pink");
        }
        public void NameplateBig_Blue()
        {
            _nameplateBig.PostStateMachineEvent("Blue");
        }
        public void NameplateBig_ShowWithoutJackpot()
        {
            _nameplateBig.PostStateMachineEvent("ShowWithoutJackpot");
        }
        public void NameplateBig_ShowWithJackpot()
        {
            _nameplateBig.PostStateMachineEvent("ShowWithJackpot");
        }
        public void NameplateBig_ShowWintoRank()
        {
            _nameplateBig.PostStateMachineEvent("ShowWintoRank");
        }
        public void NameplateBig_ShowGray()
        {
            _nameplateBig.PostStateMachineEvent("ShowGray");
        }
        public void NameplateBig_ShowGold()
        {
            _nameplateBig.PostStateMachineEvent("ShowGold");
        }
        public void NameplateBig_ShowMedal1()
        {
            _nameplateBig.PostStateMachineEvent("ShowMedal1");
        }
        public void NameplateBig_ShowMedal2()
        {
            _nameplateBig.PostStateMachineEvent("ShowMedal2");
        }
        public void NameplateBig_ShowMedal3()
        {
            _nameplateBig.PostStateMachineEvent("ShowMedal3");
        }
        public void NameplateBig_Connected()
        {
            _nameplateBig.PostStateMachineEvent("Connected");
        }
        public void NameplateBig_NotConnected()
        {
            _nameplateBig.PostStateMachineEvent("NotConnected");
        }

        /// <summary>
        /// Small-variant nodes are searched under nameplate and big ones under nameplateBig, so
        /// shared ids such as UserAva, txtPTS, RankTxt and rank resolve to different nodes. The
        /// constructor body dereferences these fields, so they must be assigned before it runs.
        /// </summary>
        protected override void InitializeComponents()
        {
            _playerModes = _sceneObject.FindById<WidgetNode>("PlayerModes");
            _nameplate = _playerModes.FindById<WidgetNode>("nameplate");
            _nameplateBig = _playerModes.FindById<WidgetNode>("nameplateBig");
            _txtPTSValue = _nameplate.FindById<BitmapTextNode>("txtPTSValue");
            _winVlaue = _nameplateBig.FindById<BitmapTextNode>("winVlaue");
            _txtWin = _nameplateBig.FindById<BitmapTextNode>("txtWin");
            _txtPTSValueBig = _nameplateBig.FindById<BitmapTextNode>("txtPTSValueBig");
            _connectSocialtImg = _nameplateBig.FindById<SpriteNode>("connectSocialtImg");
            _playerConnectionTxt = _nameplateBig.FindById<MultilineBitmapTextNode>("PlayerConnectionTxt");
            _playerConnectionTxt_playerConnected = _nameplateBig.FindById<MultilineBitmapTextNode>("PlayerConnectionTxt_playerConnected");
            _playerConnectionTxt_playerNotConnected = _nameplateBig.FindById<MultilineBitmapTextNode>("PlayerConnectionTxt_playerNotConnected");
            _playerConnectionTxt_youConnected = _nameplateBig.FindById<MultilineBitmapTextNode>("PlayerConnectionTxt_youConnected");
            _playerConnectionTxt_youNotConnected = _nameplateBig.FindById<MultilineBitmapTextNode>("PlayerConnectionTxt_youNotConnected");
            _nameTxt = _nameplateBig.FindById<BitmapTextNode>("NameTxt");
            _nameTxt_txtPlayerMe = _nameplateBig.FindById<BitmapTextNode>("NameTxt_txtPlayerMe");
            _nameplateUserAva = _nameplate.FindById<ContainerNode>("UserAva");
            _nameplateBigUserAva = _nameplateBig.FindById<ContainerNode>("UserAva");
            _nameplatetxtPTS = _nameplate.FindById<BitmapTextNode>("txtPTS");
            _nameplateBigtxtPTS = _nameplateBig.FindById<BitmapTextNode>("txtPTS");
            _nameplateRankTxtMultiline = _nameplate.FindById<MultilineBitmapTextNode>("RankTxtMultiline");
            _nameplateBigRankTxtMultiline = _nameplateBig.FindById<MultilineBitmapTextNode>("RankTxtMultiline");
            _nameplateRankTxt = _nameplate.FindById<MultilineBitmapTextNode>("RankTxt");
            _nameplateBigRankTxt = _nameplateBig.FindById<MultilineBitmapTextNode>("RankTxt");
            _nameplaterank = _nameplate.FindById<ContainerNode>("rank");
            _nameplateBigrank = _nameplateBig.FindById<ContainerNode>("rank");
            _nameplaterankRankTxt_win_to_rank = _nameplaterank.FindById<MultilineBitmapTextNode>("RankTxt_win_to_rank");
            _nameplateBigrankRankTxt_win_to_rank = _nameplateBigrank.FindById<MultilineBitmapTextNode>("RankTxt_win_to_rank");
            _nameplaterankRankTxt_MaxPlayers = _nameplaterank.FindById<MultilineBitmapTextNode>("RankTxt_MaxPlayers");
            _nameplateBigrankRankTxt_MaxPlayers = _nameplateBigrank.FindById<MultilineBitmapTextNode>("RankTxt_MaxPlayers");
            base.InitializeComponents();
        }
    }
}
