/*
 * Shows a jackpot win announcement. It fills in the winner's name, the floored prize, the game
 * name and the avatar, then plays one series action of fade-in, display wait and fade-out, driven
 * by an ActionActivator on the control's frame pulse. The wait lengths come from the scene's
 * ShowFadeIn and ShowFadeOut state durations, so the timing follows the scene's own animations.
 * NotificationShown fires when the whole series finishes. Hide shortens the waits that have not
 * yet run, or sets a flag that BuildShowAction and the series read later.
 */
using System;
using ContentSystem.Scenes;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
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
using BRITEVEX.Jackpot.Model;
using ContainerNode = Monosyne.Scene.V3.ContainerNode;

namespace BRITEVEX.Jackpot.UI
{
    [SceneResource("Jackpot/Announcement/sceneAnnouncement.object", ScreenConstructor.ScreenV3)]
    [MultiSceneResource(SceneVersion.V3, "Jackpot/Announcement/sceneAnnouncement.object", "Jackpot/CashLink/Announcement/sceneAnnouncement.object")]
    public class JackpotAnnouncement : UIControlV3
    {
        #region Properties

        /// <summary>
        /// Initialised with an empty handler, so raising it needs no null check.
        /// </summary>
        public event Action NotificationShown = () => { };

        private readonly WebImageNode _avatarNode;
        private readonly float _fadeInDuration;
        private readonly float _fadeOutDuration;
        private readonly ActionActivator _actionActivator;
        /// <summary>
        /// Set by Hide when no show action exists yet; read when the next action is built and again
        /// before its display wait, and cleared once the announcement finishes.
        /// </summary>
        private bool _hide;
        /// <summary>
        /// Kept, together with _fadeInAction, so Hide can zero the waits of the running series.
        /// </summary>
        private EmptyIntervalAction _showEmptyAction;
        private EmptyIntervalAction _fadeInAction;

        #endregion

        #region Elements

        /// <summary>
        /// Scene elements that InitializeComponents assigns by id lookup.
        /// </summary>
        public ControlNode _notificationContainer;
        public WidgetNode _container;
        public ContainerNode _userAva;
        public BitmapTextNode _amountTxt;
        public BitmapTextNode _nameOfGameTxt;
        public BitmapTextNode _txtWonJackpot;
        public BitmapTextNode _winnerName;

        #endregion

        #region Constructors

        /// <summary>
        /// The body uses _userAva, _notificationContainer, _nameOfGameTxt and _container, which
        /// only InitializeComponents assigns, so they must already be set when base construction
        /// returns.
        /// </summary>
        public JackpotAnnouncement(ContainerNode rootNode, WebImageLoader webImageLoader, IHierarchicContentManager contentManager)
            : base(rootNode, contentManager)
        {
            _avatarNode = new WebImageNode(rootNode.Game, webImageLoader, true);
            _userAva.AddChild(_avatarNode);
            // The durations are read from the container's own states, so the waits in the series
            // match the scene animations.
            _fadeInDuration = _notificationContainer.FindStateDuration("ShowFadeIn");
            _fadeOutDuration = _notificationContainer.FindStateDuration("ShowFadeOut");
            _actionActivator = new ActionActivator(FramePulse);
            _nameOfGameTxt.TextLineRenderer.Format = "{0}!";
            // Block touches when notification opened. 
            _container.TouchEvent += (WidgetNode w, AbstractTouchEvent a) => a.Accept();
        }

        #endregion

        #region Methods

        public void Show(JackpotNotificationBase notification)
        {
            _actionActivator.Action = BuildShowAction(notification);
            // Each Show replaces the activator's action and subscribes to the new one;
            // OnAnnouncementShown unsubscribes it again.
            _actionActivator.Action.Done += OnAnnouncementShown;
            _actionActivator.Start();
        }

        public void Hide()
        {
            // If manually closed jackpot announcement we should not run it to being closed automatically. 
            if (!Active || !_actionActivator.Started)
            {
                return;
            }
            // The fade-out wait is left alone, so a hidden announcement still fades out rather
            // than vanishing.
            if (_actionActivator.Action != null)
            {
                // Prevent duration of animations before the actual announcement.
                if (_showEmptyAction != null)
                {
                    _showEmptyAction.DurationInMilliseconds = 0;
                }
                if (_fadeInAction != null)
                {
                    _fadeInAction.DurationInMilliseconds = 0;
                }
            }
            else
            {
                // If we try to hide action before it is initialized.
                _hide = true;
            }
        }

        /// <summary>
        /// Clearing _hide here keeps a Hide aimed at this announcement from shortening the next
        /// one.
        /// </summary>
        private void OnAnnouncementShown()
        {
            NotificationShown();
            _actionActivator.Action.Done -= OnAnnouncementShown;
            _hide = false;
        }

        private AbstractIntervalAction BuildShowAction(JackpotNotificationBase item)
        {
            // Example: Duration 5000 with a fade-in of 500 and a fade-out of 500 gives 4000;
            // Duration 800 gives -200, which the next line clamps to 0.
            float displayTime = item.Duration - _fadeInDuration - _fadeOutDuration;
            displayTime = displayTime > 0 ? displayTime : 0;
            _winnerName.TextLineRenderer.Text = item.Winner.Name.ToUpperInvariant();
            // The prize is floored before formatting, so 1234.9 is shown from 1234.
            _amountTxt.TextLineRenderer.Text = ((long)Math.Floor(item.Winner.Prize)).ToCommaSeparatedString();
            _nameOfGameTxt.TextLineRenderer.Text = item.Winner.Game.ToUpperInvariant();
            _avatarNode.SuppressEarlyClean = true;
            _avatarNode.SetOnlySuccessfulResults = true;
            _avatarNode.Url = item.Winner.AvatarUrl;
            // Without a factory the sprite sheet reference is set to null rather than kept from
            // the previous winner.
            _avatarNode.SpriteFrameSheetReference = item.Winner.StandaloneAvatarFactory != null ? item.Winner.StandaloneAvatarFactory() : null;
            _showEmptyAction = new EmptyIntervalAction(displayTime);
            // A pending hide skips the fade-in wait, though the ShowFadeIn event is still posted.
            _fadeInAction = new EmptyIntervalAction(_hide ? 0 : _fadeInDuration);
            // The steps run in order; each fade pairs its state-machine event with a wait of the
            // matching duration, and the inline check zeroes the display wait if Hide came before
            // the action existed.
            return new SeriesAction(
                new ParallelInterval(new FuncIntervalAction(NotificationContainer_ShowFadeIn, true), _fadeInAction),
                new FuncIntervalAction(() =>
                {
                    if (_hide)
                    {
                        _showEmptyAction.DurationInMilliseconds = 0;
                    }
                }, false),
                _showEmptyAction,
                new ParallelInterval(new FuncIntervalAction(NotificationContainer_ShowFadeOut, true), new EmptyIntervalAction(_fadeOutDuration))
            );
        }

        /// <summary>
        /// Detaches the shown handler and stops the activator, so the series does not go on to
        /// raise NotificationShown after disposal.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (_actionActivator.Action != null)
                {
                    _actionActivator.Action.Done -= OnAnnouncementShown;
                }
                _actionActivator.Stop();
            }
            base.Dispose(disposing);
        }

        public void NotificationContainer_HideElement()
        {
            _notificationContainer.PostStateMachineEvent("HideElement");
        }

        public void NotificationContainer_ShowFadeIn()
        {
            _notificationContainer.PostStateMachineEvent("ShowFadeIn");
        }

        public void NotificationContainer_ShowFadeOut()
        {
            _notificationContainer.PostStateMachineEvent("ShowFadeOut");
        }

        /// <summary>
        /// The lookups run before base.InitializeComponents, and _container must be found before
        /// the nodes looked up under it.
        /// </summary>
        protected override void InitializeComponents()
        {

            _notificationContainer = _sceneObject.FindById<ControlNode>("NotificationContainer");
            _container = _notificationContainer.FindById<WidgetNode>("Container");
            _userAva = _container.FindById<ContainerNode>("UserAva");
            _amountTxt = _container.FindById<BitmapTextNode>("AmountTxt");
            _nameOfGameTxt = _container.FindById<BitmapTextNode>("NameOfGameTxt");
            _txtWonJackpot = _container.FindById<BitmapTextNode>("txtWonJackpot");
            _winnerName = _container.FindById<BitmapTextNode>("WinnerName");

            base.InitializeComponents();

        }
        #endregion
    }
}
