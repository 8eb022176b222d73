/*
 * Drives one user's bubble in the social lift panel by turning game events into state-machine
 * events on its SocialLiftUserItemView. The constructor finds the avatar image container, the
 * emoji container and the big/mega win tooltip, and adds web image nodes where needed. The
 * immediate, animated and tooltip paths all read the same on-fire level field. For the own user, a
 * nonzero level change is held back until ShowPostponedAnimations runs. A one-shot timer hides
 * each emoji, and Clear returns the bubble to its default look so the item can be reused for
 * another user.
 */
namespace BRITEVEX.Machines.Slots.Components.SocialLiftFeature.SocialLiftPanelFeature
{
    using ContentSystem;
    using SF.Common.Network;
    using SF.Common.UI.Controls.V3;
    using Monosyne;
    using Monosyne.Events;
    using Monosyne.Scene.V3;
    using Monosyne.Sprite;
    using XLog;

    public class SocialLiftUserItem
    {
        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(SocialLiftUserItem));
        /// <summary>
        /// Win type string that selects the big_win tooltip state; any other value selects
        /// mega_win.
        /// </summary>
        private const string BigWin = "BigWin";
        private readonly IContentProvider _contentProvider;
        private readonly WebImageLoader _webImageLoader;
        private readonly SocialLiftUserItemView _mainView;
        /// <summary>
        /// Null when the view has no PlaceEmojiContainer; every emoji method checks for that before
        /// touching it.
        /// </summary>
        private WebImageNode emojiWebNode;
        private WebImageNode avatarWebNode;
        private ControlNode bigMegaWin;
        private GameTimer _emojiShowTimer;
        private bool _isOwnUser;
        /// <summary>
        /// Set when a level change for the own user was deferred; only ShowPostponedAnimations
        /// clears it.
        /// </summary>
        private bool postponeOnFire;
        private const int DefaultEmojiIntervalMs = 3000;

        /// <summary>
        /// Last level received; only 0 to 3 map to view states, so other values are stored but
        /// leave the view as it was.
        /// </summary>
        private int _onFireLevel;

        public SocialLiftUserItem(IContentProvider contentProvider, WebImageLoader webImageLoader, SocialLiftUserItemView mainView)
        {
            _contentProvider = contentProvider;
            _webImageLoader = webImageLoader;
            _mainView = mainView;
            emojiWebNode = CreateEmojiSprite(mainView);
            bigMegaWin = CreateBigMegaWinTooltip(mainView);
            avatarWebNode = CreateAvatarWebNode(mainView);
            // The one-shot timer is created and then stopped, so HideEmoji fires only after
            // ShowEmoji has started it.
            _emojiShowTimer = new GameTimer(DefaultEmojiIntervalMs, GameTimer.TimerMode.OneTime);
            _emojiShowTimer.Stop();
            _emojiShowTimer.Elapsed += HideEmoji;
        }

        private WebImageNode CreateAvatarWebNode(ControlNode userItemView)
        {
            ContainerNode node =  userItemView.FindById<ContainerNode>("image");
            // The avatar node is added once under the image container; SetAvatar later only
            // changes its Url.
            WebImageNode webImageNode= new WebImageNode(node.Game, _webImageLoader, true);
            node.AddChild(webImageNode);
            return webImageNode;
        }

        private WebImageNode CreateEmojiSprite(ControlNode userItemView)
        {
            ContainerNode node =  userItemView.FindById<ContainerNode>("PlaceEmojiContainer");
            if (node == null)
            {
                return null;
            }
            // Emojis use the WebImageCachedNode variant, held through its WebImageNode base type.
            global::SF.Common.UI.Controls.V3.WebImageCachedNode.WebImageCachedNode webImageNode = new global::SF.Common.UI.Controls.V3.WebImageCachedNode.WebImageCachedNode(node.Game, _webImageLoader, true);
            node.AddChild(webImageNode);
            return webImageNode;
        }

        private static ControlNode CreateBigMegaWinTooltip(ControlNode userItemView)
        {
            // ShowBigMegaWin skips the tooltip when this lookup found nothing.
            return userItemView.FindById<ControlNode>("tooltip_bigMegaWin");
        }

        public void ShowBigMegaWin(string winType)
        {
            if (bigMegaWin != null)
            {
                string state = winType == BigWin ? "big_win" : "mega_win";
                // Sent straight to the tooltip's state machine rather than through the view's
                // Tooltip_bigMegaWin methods; for example "BigWin" gives big_win and "MegaWin"
                // gives mega_win.
                bigMegaWin.StateMachine.SendEvent(new ParamEvent<string>(state));
            }
            
        }

        public void SetOwner(bool isOwnUser)
        {
            _isOwnUser = isOwnUser;
        }

        /// <summary>
        /// The own user gets the active bubble and others the empty one, so SetOwner must be called
        /// first.
        /// </summary>
        public void UpdateBorder()
        {
            if (_isOwnUser)
            {
                _mainView.Bubble_Active();
            }
            else
            {
                _mainView.Bubble_Empty();
            }
        }

        public void SetAvatar(string avatarUrl)
        {
            if (avatarWebNode != null)
            {
                avatarWebNode.Url = avatarUrl;
            }
        }

        /// <summary>
        /// Posts the static_level states. It is used when a user is first placed from room state
        /// and by Clear with level 0.
        /// </summary>
        public void SetOnFireLevelImmediately(int level)
        {
            _onFireLevel = level;
            switch (_onFireLevel)
            {
                case 0:
                    _mainView.On_fireIndication_Default();
                    break;
                case 1:
                    _mainView.On_fireIndication_StaticLevel1();
                    break;
                case 2:
                    _mainView.On_fireIndication_StaticLevel2();
                    break;
                case 3:
                    _mainView.On_fireIndication_StaticLevel3();
                    break;
            }
        }

        public void SetOnFireLevel(int level)
        {
            // Compared before the field is overwritten; for example, 3 followed by 1 counts as a
            // drop and plays the flame-off sound.
            bool isLevelDropped = _onFireLevel > level;
            _onFireLevel = level;
            // For the own user a nonzero level is deferred: the field is updated but nothing is
            // shown, and no drop sound plays even if the level fell. Level 0 for the own user is
            // shown at once.
            if (_isOwnUser && _onFireLevel != 0)
            {
                postponeOnFire = true;
                return;
            }
            if (isLevelDropped)
            {
                PlayOnFireLevelDroppingSound();
            }
            ShowOnFireChanging();
        }

        private void PlayOnFireLevelDroppingSound()
        {
            _mainView.Sound_flameOff_Play();
        }

        /// <summary>
        /// Animated counterpart of SetOnFireLevelImmediately, posting the level_N states instead of
        /// static_level_N.
        /// </summary>
        private void ShowOnFireChanging()
        {
            switch (_onFireLevel)
            {
                case 0:
                    _mainView.On_fireIndication_Default();
                    break;
                case 1:
                    _mainView.On_fireIndication_Level1();
                    break;
                case 2:
                    _mainView.On_fireIndication_Level2();
                    break;
                case 3:
                    _mainView.On_fireIndication_Level3();
                    break;
            }
        }

        /// <summary>
        /// Reached only through ShowPostponedAnimations, so only deferred own-user changes show a
        /// fire tooltip.
        /// </summary>
        private void ShowOnFireTooltips()
        {
            switch (_onFireLevel)
            {
                case 0:
                    _mainView.On_fireTooltip_Default();
                    break;
                case 1:
                    _mainView.On_fireTooltip_ShowLevel1();
                    break;
                case 2:
                    _mainView.On_fireTooltip_ShowLevel2();
                    break;
                case 3:
                    _mainView.On_fireTooltip_ShowLevel3();
                    break;
            }
        }

        /// <summary>
        /// Replays a deferred change using the current field value, so several deferred changes
        /// collapse into one showing the latest level.
        /// </summary>
        public void ShowPostponedAnimations()
        {
            if (postponeOnFire)
            {
                ShowOnFireTooltips();
                ShowOnFireChanging();
                postponeOnFire = false;
            }
        }

        /// <summary>
        /// Only non-own users get the notification bubble state.
        /// </summary>
        public void ShowSpecialSignal()
        {
            if (_isOwnUser == false)
            {
                _mainView.Bubble_EmptyNotification();
            }
        }
    /// <summary>
    /// Each call posts the default state and then show/play to the render and particle nodes, and
    /// restarts the hide timer. A positive displayPeriodMs sets the next interval; zero or negative
    /// falls back to Reset on a timer built with DefaultEmojiIntervalMs.
    /// </summary>
    public void ShowEmoji(string emojiUrl, int displayPeriodMs)
    {
        if (emojiWebNode != null)
        {
            emojiWebNode.Url = emojiUrl;
            _mainView.Render_Default();
            _mainView.Render_Show();
            _mainView.Particle_object_Default();
            _mainView.Particle_object_Play();
            _emojiShowTimer.Start();
            if (displayPeriodMs > 0)
            {
                _emojiShowTimer.ResetTo(displayPeriodMs);
            }
            else
            {
                _emojiShowTimer.Reset();
            }
        }
    }

    private void HideEmoji()
    {
        _emojiShowTimer.Stop();
        if (emojiWebNode != null)
        {
            // Clearing the sprite reference hides the emoji but keeps the node for the next
            // ShowEmoji.
            emojiWebNode.SpriteFrameSheetReference = null;
        }
    }

    /// <summary>
    /// Called by the repository when a user leaves; it resets ownership, fire level, timer, emoji
    /// and bubble so the slot can serve another user.
    /// </summary>
    public void Clear()
    {
        _isOwnUser = false;
        SetOnFireLevelImmediately(0);
        _emojiShowTimer.Stop();
        if (emojiWebNode != null)
        {
            emojiWebNode.SpriteFrameSheetReference = null;
        }
        _mainView.Bubble_Default();
    }
}
}
