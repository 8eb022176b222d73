/*
 * Binds the clan chests lobby scene and exposes it to the presenter through IClanChestsLobbyView.
 * InitializeComponents looks up each named node, and the constructor body then adds two web image
 * nodes, one for the chest picture and one for the tooltip picture. Button clicks and the game's
 * per-frame pulse are forwarded as plain events. Commands from the presenter become state machine
 * events posted to scene nodes, or direct changes to text, progress and visibility. Localized
 * strings are read from text nodes placed in the scene, so the presenter formats timers with text
 * that comes from the scene itself.
 */
#region Usings

using System;
using System.IO;
using System.Threading.Tasks;
using ContentSystem.Scenes;
using Monosyne.Content;
using Monosyne.Ext;
using Monosyne.Ext.Utils;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using SF.Common.Network;
using SF.Common.UI;
using SF.Common.UI.Controls.V3;
using BRITEVEX.Presenters.Presenter;

#endregion

namespace BRITEVEX.Clans.Arena.Chests.ClanLobby.View
{
    /// <summary>
    /// The scene resource attribute names the scene file this control is built from. Every node
    /// field below is a lookup into that scene by id.
    /// </summary>
    [SceneResource("Clans/ClanChestsItemVer2/sceneClanChestsItem@.object", ScreenConstructor.New, SceneVersion.LTSGold202003)]
    public class ClanChestsLobbyView : UIControlV3, IClanChestsLobbyView
    {
        #region Fields

        /// <summary>
        /// Both image nodes are created in the constructor and stay under their holders for the
        /// control's lifetime; the presenter only swaps their streams.
        /// </summary>
        private readonly WebImageNode _chestImageNode;
        private readonly WebImageNode _tooltipImageNode;

        #endregion

        #region Constructors

        public ClanChestsLobbyView(ContainerNode rootNode, IHierarchicContentManager contentManager, WebImageLoader webImageLoader)
            : base(rootNode, contentManager)
        {
            // This subscription to the game's frame pulse is removed in Dispose; until then every
            // frame raises FramePulsate, whether or not the presenter is listening.
            _sceneObject.Game.FramePulse.FramePulsate += OnFramePulsate;

            // The constructor body uses _chestsHolder, _tooltipHolder and the button fields, so
            // those must already be assigned by InitializeComponents when it runs.
            _chestImageNode = new WebImageNode(Game, webImageLoader);
            _chestsHolder.AddChild(_chestImageNode);

            _tooltipImageNode = new WebImageNode(Game, webImageLoader);
            _tooltipHolder.AddChild(_tooltipImageNode);

            // The info button and the header touch area both raise the same InfoButtonClicked
            // event, so the presenter cannot tell them apart.
            _chestsInfoBtn.Clicked += () =>
            {
                InfoButtonClicked();
            };

            _headerTouch.Clicked += () =>
            {
                InfoButtonClicked();
            };

            _rewardBtn.Clicked += () =>
            {
                RewardClicked();
            };
        }

        #endregion

        #region Events

        public event Action Disposing = delegate { };
        public event Action<float> FramePulsate = delegate { };
        public event Action InfoButtonClicked = delegate { };
        public event Action RewardClicked = delegate { };

        #endregion

        private void OnFramePulsate(float frameTime)
        {
            FramePulsate(frameTime);
        }

        public void HeaderStateLocked()
        {
            HeaderStates_Lock();
        }

        public void HeaderStateUnLocked()
        {
            HeaderStates_Unlock();
        }

        public void MiddleAreaStateLocked()
        {
            MidlAreaAnimationStates_Lock();
        }

        public void MiddleAreaStateUnlocked()
        {
            MidlAreaAnimationStates_Unlock();
        }

        /// <summary>
        /// The silhouette placeholder is hidden once a real chest stream is set, and nothing in
        /// this class shows it again.
        /// </summary>
        public void UpdateChestImage(Stream stream)
        {
            _chestImageNode.Stream = stream;
            _chestImageSilhouette.Hidden = true;
        }

        /// <summary>
        /// The presenter clamps the value to at most 1 before passing it here.
        /// </summary>
        public void UpdateProgressBar(float progress)
        {
            _progressBar.Numeric.Value = progress;
        }

        public void UpdateProgressText(string text)
        {
            _clanPointsTxt.TextLineRenderer.Text = text;
        }

        public void UpdateTimerText(string text)
        {
            _timerTxt.TextLineRenderer.Text = text;
        }

        public void InitTooltip(Stream stream)
        {
            _tooltipImageNode.Stream = stream;
        }

        /// <summary>
        /// Returns the task for the show transition so the presenter can wait for it before arming
        /// the touch hook; HideTooltip posts its event without waiting.
        /// </summary>
        public Task ShowTooltip()
        {
            return _chestsTooltip.PostStateMachineEventAsync("showChestTooltip");
        }

        public void HideTooltip()
        {
            ChestsTooltip_HideChestTooltip();
        }

        public void HideInfoButton()
        {
            _chestsInfoBtn.Hidden = true;
        }

        public void ShowInfoButton()
        {
            _chestsInfoBtn.Hidden = false;
        }

        /// <summary>
        /// True hides the whole chests area and shows the error message; false shows the chests
        /// area and hides the message again, so one call switches both.
        /// </summary>
        public void MaintenanceMode(bool isMaintenance)
        {
            _clanChests.Hidden = isMaintenance;

            if (isMaintenance)
            {
                ChestErrorMessage_ShowErrorMessage();
                return;
            }

            ChestErrorMessage_HideErrorMessage();
        }

        /// <summary>
        /// Handed to the presenter's touch hook as an ignored object, so taps inside the tooltip
        /// don't close it.
        /// </summary>
        public WidgetNode ToolTipContainer => _tooltipHolder;

        /// <summary>
        /// Only explicit disposal unsubscribes from the frame pulse and raises Disposing, and both
        /// happen before the base control is disposed.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                _sceneObject.Game.FramePulse.FramePulsate -= OnFramePulsate;
                Disposing();
            }

            base.Dispose(disposing);
        }

        #region Nodes


        #region Methods

        /// <summary>
        /// Each method posts one named state machine event to its node; the names must match the
        /// states defined in the scene.
        /// </summary>
        public void HeaderTouch_Up()
        {
            _headerTouch.PostStateMachineEvent("up");
        } // method HeaderTouch_Up

        public void ChestsInfoBtn_Up()
        {
            _chestsInfoBtn.PostStateMachineEvent("up");
        } // method ChestsInfoBtn_Up

        public void HeaderStates_Lock()
        {
            _headerStates.PostStateMachineEvent("lock");
        } // method HeaderStates_Lock

        public void HeaderStates_Unlock()
        {
            _headerStates.PostStateMachineEvent("unlock");
        } // method HeaderStates_Unlock

        public void MidlAreaAnimationStates_Lock()
        {
            _midlAreaAnimationStates.PostStateMachineEvent("lock");
        } // method MidlAreaAnimationStates_Lock

        public void MidlAreaAnimationStates_Unlock()
        {
            _midlAreaAnimationStates.PostStateMachineEvent("unlock");
        } // method MidlAreaAnimationStates_Unlock

        public void RewardBtn_Up()
        {
            _rewardBtn.PostStateMachineEvent("up");
        } // method RewardBtn_Up

        public void RewardBtn_Disable()
        {
            _rewardBtn.PostStateMachineEvent("disable");
        } // method RewardBtn_Disable

        public void ChestsTooltip_Default()
        {
            _chestsTooltip.PostStateMachineEvent("default");
        } // method ChestsTooltip_Default

        public void ChestsTooltip_ShowChestTooltip()
        {
            _chestsTooltip.PostStateMachineEvent("showChestTooltip");
        } // method ChestsTooltip_ShowChestTooltip

        public void ChestsTooltip_HideChestTooltip()
        {
            _chestsTooltip.PostStateMachineEvent("hideChestTooltip");
        } // method ChestsTooltip_HideChestTooltip

        public void ChestErrorMessage_HideErrorMessage()
        {
            _chestErrorMessage.PostStateMachineEvent("hideErrorMessage");
        } // method ChestErrorMessage_HideErrorMessage

        public void ChestErrorMessage_ShowErrorMessage()
        {
            _chestErrorMessage.PostStateMachineEvent("showErrorMessage");
        } // method ChestErrorMessage_ShowErrorMessage

        #endregion



        /// <summary>
        /// The lookups go from parent to child, so their order matters: _clanChests must be found
        /// before its children, _texts before the plural and timer nodes, _headerStates before the
        /// progress bar, and _chestsTooltip before the tooltip holder.
        /// </summary>
        protected override void InitializeComponents()
        {
            #region Initialize nodes

            _clanChestsItemHolder = _sceneObject.FindById<ControlNode>("clanChestsItemHolder");
            _clanChests = _clanChestsItemHolder.FindById<ControlNode>("clanChests");
            _chestErrorMessage = _clanChestsItemHolder.FindById<ControlNode>("chestErrorMessage");
            _headerTouch = _clanChests.FindById<ButtonNode>("headerTouch");
            _chestsInfoBtn = _clanChests.FindById<ButtonNode>("chestsInfoBtn");
            _texts = _clanChests.FindById<ControlNode>("texts");
            _timerTxt = _clanChests.FindById<BitmapTextNode>("timerTxt");
            _headerStates = _clanChests.FindById<ControlNode>("headerStates");
            _midlAreaAnimationStates = _clanChests.FindById<ControlNode>("midlAreaAnimationStates");
            _chestsHolder = _clanChests.FindById<ContainerNode>("chestsHolder");
            _rewardBtn = _clanChests.FindById<ButtonNode>("rewardBtn");
            _chestsTooltip = _clanChests.FindById<ControlNode>("chestsTooltip");
            _plural_day_zero = _texts.FindById<BitmapTextNode>("plural_day_zero");
            _plural_day_one = _texts.FindById<BitmapTextNode>("plural_day_one");
            _plural_day_two = _texts.FindById<BitmapTextNode>("plural_day_two");
            _plural_day_few = _texts.FindById<BitmapTextNode>("plural_day_few");
            _plural_day_many = _texts.FindById<BitmapTextNode>("plural_day_many");
            _plural_day_other = _texts.FindById<BitmapTextNode>("plural_day_other");
            _timer_left = _texts.FindById<BitmapTextNode>("timer_left");
            _claim_timer_left = _texts.FindById<BitmapTextNode>("claim_timer_left");
            _calculating = _texts.FindById<BitmapTextNode>("calculating");
            _progressBar = _headerStates.FindById<ProgressBarNode>("progressBar");
            _clanPointsTxt = _headerStates.FindById<BitmapTextNode>("clanPointsTxt");
            _unlockTxt = _headerStates.FindById<BitmapTextNode>("unlockTxt");
            _chestImageSilhouette = _chestsHolder.FindById<ContainerNode>("chestImageSilhouette");
            _tooltipHolder = _chestsTooltip.FindById<WidgetNode>("tooltipHolder");
            #endregion

            base.InitializeComponents();
        } // method InitializeComponents

        #region Properties



        /// <summary>
        /// Each property reads the text a scene node currently displays. TimerLeftText and
        /// ClaimTimerLeftText are used with string.Format, so they need a {0} slot for the time.
        /// </summary>
        public string PluralDayZeroText => _plural_day_zero.GetVisualText();
        public string PluralDayOneText => _plural_day_one.GetVisualText();
        public string PluralDayTwoText => _plural_day_two.GetVisualText();
        public string PluralDayFewText => _plural_day_few.GetVisualText();
        public string PluralDayManyText => _plural_day_many.GetVisualText();
        public string PluralDayOtherText => _plural_day_other.GetVisualText();
        public string TimerLeftText => _timer_left.GetVisualText();
        public string ClaimTimerLeftText => _claim_timer_left.GetVisualText();
        public string CalculatingText => _calculating.GetVisualText();


        /// <summary>
        /// All of these fields are public and assigned only in InitializeComponents.
        /// </summary>
        public ControlNode _clanChestsItemHolder;
        public ControlNode _clanChests;
        public ControlNode _chestErrorMessage;
        public ButtonNode _headerTouch;
        public ButtonNode _chestsInfoBtn;
        public ControlNode _texts;
        public BitmapTextNode _timerTxt;
        public ControlNode _headerStates;
        public ControlNode _midlAreaAnimationStates;
        public ContainerNode _chestsHolder;
        public ButtonNode _rewardBtn;
        public ControlNode _chestsTooltip;
        public BitmapTextNode _plural_day_zero;
        public BitmapTextNode _plural_day_one;
        public BitmapTextNode _plural_day_two;
        public BitmapTextNode _plural_day_few;
        public BitmapTextNode _plural_day_many;
        public BitmapTextNode _plural_day_other;
        public BitmapTextNode _timer_left;
        public BitmapTextNode _claim_timer_left;
        public BitmapTextNode _calculating;
        public ProgressBarNode _progressBar;
        public BitmapTextNode _clanPointsTxt;
        public BitmapTextNode _unlockTxt;
        public ContainerNode _chestImageSilhouette;
        public WidgetNode _tooltipHolder;
        #endregion

        #endregion
    }
}
