/*
 * Runs a scene-bound jackpot panel that shows four prize pools (Minor, Major, Grand, Super), their
 * latest winners, per-pool bet tooltips and a progression level bar, and makes every visual change
 * by posting named events to the state machines of scene nodes. InitializeComponents resolves the
 * node fields from the scene tree, and the constructor body dereferences those fields to wire
 * clicks and build the pool, winner and progress helpers, so the fields must be assigned before
 * that body runs. The flags _isHidden, _isClosed, _isPanelEnabled and _isProgressAvailable decide
 * which calls take effect, and Show, Hide and CloseInternal coordinate through the pending
 * _showTask and _hideTask. A TouchHook handed in by CreateTouchHook is shared with the caller, and
 * its Canceled event is how open tooltips get hidden, so it has to be set before tooltips or
 * progression info are used.
 */
using SF.Common;
using SF.Common.UI;
using BRITEVEX.CommonViews.Items;
using BRITEVEX.Jackpot.API.Dto;
using BRITEVEX.Jackpot.API.Model;
using BRITEVEX.Jackpot.UI;
using BRITEVEX.Jackpot.View.UI;
using System;
using System.Linq;
using System.Threading.Tasks;
using ContentSystem.Scenes;
using Monosyne;
using Monosyne.Components;
using Monosyne.Content;
using Monosyne.Ext;
using Monosyne.Renderers;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using TypeExtensions = Monosyne.Ext.TypeExtensions;

namespace BRITEVEX.Jackpot.UI
{
    /// <summary>
    /// Binds the panel to its scene resource for the retina scene version; every ID looked up in
    /// InitializeComponents has to exist in that scene or the lookups come back without the node.
    /// </summary>
    [SceneResource("Jackpot/SuperJackpotPanel/sceneSuperJackpot@.object", ScreenConstructor.Von, SceneVersion.Retina)]
    public class SuperJackpotPanel : JackpotPanel
    {
        /// <summary>
        /// Shared hook stored by CreateTouchHook; it stays null until then, yet SetPoolTooltips,
        /// ShowProgressionReward, OnInfoButtonClicked and ShowJackpotProgressionInfo all
        /// dereference it.
        /// </summary>
        private TouchHook _touchHook;
        /// <summary>
        /// Tooltips built by the latest SetPoolTooltips call, kept so their HideTooltip handlers
        /// can be detached from the hook later; null means no handlers are attached.
        /// </summary>
        private JackpotPrizePoolTooltip[] _poolTooltips;
        /// <summary>
        /// Set once by CloseInternal and never cleared here; afterwards Show returns at once and
        /// Hide stops bringing the open button back.
        /// </summary>
        private bool _isClosed;
        /// <summary>
        /// Becomes true only after a hide animation has finished and false only after a show
        /// animation has finished; it starts false, so a new panel counts as visible. It picks
        /// animated or instant pool changes and blocks bet tooltips while hidden.
        /// </summary>
        private bool _isHidden;
        /// <summary>
        /// Gates the level button: set by SetProgressionInfoButttonText and cleared by
        /// DisableProgressionButton, and ShowJackpotProgressionInfo does nothing while it is false.
        /// </summary>
        private bool _isProgressAvailable;
        /// <summary>
        /// Pool helpers in Minor, Major, Grand, Super order; ChangePoolsState and UpdatePools match
        /// them to incoming data by Type, not by position.
        /// </summary>
        private readonly SuperJackpotPrizePoolElement[] _poolsElements;
        private readonly JackpotProgress _jackpotProgress;
        /// <summary>
        /// Guards Enable and Disable so the shimmer is started or stopped only on a real change; it
        /// starts true because InitPanel already starts the shimmer.
        /// </summary>
        private bool _isPanelEnabled;

        /// <summary>
        /// Non-null only while Show is awaiting its fade-in; CloseInternal reads it to wait for the
        /// running animation before hiding.
        /// </summary>
        private Task _showTask;
        /// <summary>
        /// Non-null only while Hide is awaiting its fade-out; CloseInternal checks it first, ahead
        /// of _showTask.
        /// </summary>
        private Task _hideTask;
        /// <summary>
        /// Not readonly because InGameMode and EligibilityScreenMode swap in a different set;
        /// UpdateWinners walks whatever set is current.
        /// </summary>
        private BRITEVEX.Jackpot.View.UI.JackpotWinnerElement[] _winnersElements;
        /// <summary>
        /// The public node fields from here down are filled by InitializeComponents from scene IDs;
        /// the naming concatenates parent and child IDs.
        /// </summary>
        public ControlNode _panel;
        public ControlNode _openButtonContainer;
        public ControlNode _tooltip;
        public ControlNode _tooltipProgress;
        public ButtonNode _levelButton;
        public ButtonNode _closeButton;
        public ControlNode _showParticles;
        public BitmapTextNode _minorTxt;
        public BitmapTextNode _majorTxt;
        public BitmapTextNode _grandTxt;
        public BitmapTextNode _superTxt;
        public ControlNode _winnerSuper;
        public ControlNode _winnerGrand;
        public ControlNode _winnerMajor;
        public ControlNode _winnerMinor;
        public WidgetNode _badgeMinor;
        public WidgetNode _badgeMajor;
        public WidgetNode _badgeGrand;
        public WidgetNode _badgeSuper;
        public ControlNode _tooltipStatusMinor;
        public ControlNode _tooltipStatusMajor;
        public ControlNode _tooltipStatusGrand;
        public ControlNode _tooltipStatusSuper;
        public ButtonNode _openButton;
        public BitmapTextNode _tooltipTxtBetHigher;
        public BitmapTextNode _tooltipTxt;
        public BitmapTextNode _tooltipTxtForJackpot;
        public ContainerNode _infoTouchArea;
        public BitmapTextNode _coinsTxt;
        public BitmapTextNode _txtReachNext;
        public BitmapTextNode _levelTxt;
        public MultilineBitmapTextNode _pointsTxt;
        public ButtonNode _infoBtn;
        public ProgressBarNode _progress;
        public BitmapTextNode _levelButtonTxt;
        public BitmapTextNode _txtJackpotDis;
        public BitmapTextNode _txtJackpot;
        public BitmapTextNode _txtMinorDis;
        public BitmapTextNode _txtMajorDis;
        public BitmapTextNode _txtGrandDis;
        public BitmapTextNode _txtSuperDis;
        public ContainerNode _winnerSuperWinnerNameTxt;
        public ContainerNode _winnerGrandWinnerNameTxt;
        public ContainerNode _winnerMajorWinnerNameTxt;
        public ContainerNode _winnerMinorWinnerNameTxt;
        public MultilineBitmapTextNode _tooltipStatusMinorBetTxt;
        public MultilineBitmapTextNode _tooltipStatusMajorBetTxt;
        public MultilineBitmapTextNode _tooltipStatusGrandBetTxt;
        public MultilineBitmapTextNode _tooltipStatusSuperBetTxt;
        public ContainerNode _progressprogress;
        public TtfTextNode _winnerSuperWinnerNameTxtWinnerNameTxt;
        public TtfTextNode _winnerGrandWinnerNameTxtWinnerNameTxt;
        public TtfTextNode _winnerMajorWinnerNameTxtWinnerNameTxt;
        public TtfTextNode _winnerMinorWinnerNameTxtWinnerNameTxt;
        public BitmapTextNode _progressTxt;

        public SuperJackpotPanel(ContainerNode rootNode, IHierarchicContentManager contentManager)
            : base(rootNode, contentManager)
        {
            // Close and open buttons map straight onto Hide and Show, so the click paths run the
            // same gating on _isClosed as calls from outside.
            _closeButton.Clicked += Hide;
            _openButton.Clicked += Show;
            _levelButton.Clicked += ShowJackpotProgressionInfo;
            _infoBtn.Clicked += OnInfoButtonClicked;
            // Each pool helper gets its type, its prize text node and three badge callbacks
            // (static enable, animated enable, disable), which is how Enable, EnableWithAnimation
            // and Disable reach the badge state machines.
            _poolsElements = new[]
            {
                new SuperJackpotPrizePoolElement(JackpotPoolType.Minor, _minorTxt, BadgeMinor_EnableStatic, BadgeMinor_EnableIn, BadgeMinor_Disable),
                new SuperJackpotPrizePoolElement(JackpotPoolType.Major, _majorTxt, BadgeMajor_EnableStatic, BadgeMajor_EnableIn, BadgeMajor_Disable),
                new SuperJackpotPrizePoolElement(JackpotPoolType.Grand, _grandTxt, BadgeGrand_EnableStatic, BadgeGrand_EnableIn, BadgeGrand_Disable),
                new SuperJackpotPrizePoolElement(JackpotPoolType.Super, _superTxt, BadgeSuper_EnableStatic, BadgeSuper_EnableIn, BadgeSuper_Disable)
            };

            // Default winner helpers pair each pool type with its winner container and the name
            // text node nested inside it.
            _winnersElements = new[]
            {
                new JackpotWinnerElement(JackpotPoolType.Minor, _winnerMinor, _winnerMinorWinnerNameTxtWinnerNameTxt),
                new JackpotWinnerElement(JackpotPoolType.Major, _winnerMajor, _winnerMajorWinnerNameTxtWinnerNameTxt),
                new JackpotWinnerElement(JackpotPoolType.Grand, _winnerGrand, _winnerGrandWinnerNameTxtWinnerNameTxt),
                new JackpotWinnerElement(JackpotPoolType.Super, _winnerSuper, _winnerSuperWinnerNameTxtWinnerNameTxt)
            };

            // The progress helper owns the bar, its percentage text and the points text;
            // SetProgressionInfoButttonText and ShowProgressionReward drive it.
            _jackpotProgress = new JackpotProgress(_progress, _progressTxt, _pointsTxt);

            IsTooltipVisible = true;
            _isProgressAvailable = false;
            _isPanelEnabled = true;

            // Runs last so the static panel state and the shimmer start only after every field and
            // helper exists.
            InitPanel();
        }

        private void InitPanel()
        {
            Panel_ShowStaticPanel();
            StartShimmer();
        }

        /// <summary>
        /// Empties the winner set so later UpdatePools calls leave the winner nodes untouched, and
        /// takes the close and level buttons out of use; returns the panel so the call can be
        /// chained.
        /// </summary>
        public override JackpotPanel InGameMode()
        {
            _winnersElements = new JackpotWinnerElement[0];

            _closeButton.Active = false;
            _levelButton.Active = false;
            HideTooltip();

            return this;
        }

        /// <summary>
        /// Swaps in eligibility-screen winner helpers for the same four nodes, deactivates close
        /// and level buttons, hides the bet tooltip and puts the panel in its static in-game state;
        /// unlike InGameMode, winners keep updating.
        /// </summary>
        public JackpotPanel EligibilityScreenMode()
        {
            _winnersElements = new[]
            {
                new JackpotEligibilityWinnerElement(JackpotPoolType.Minor, _winnerMinor, _winnerMinorWinnerNameTxtWinnerNameTxt),
                new JackpotEligibilityWinnerElement(JackpotPoolType.Major, _winnerMajor, _winnerMajorWinnerNameTxtWinnerNameTxt),
                new JackpotEligibilityWinnerElement(JackpotPoolType.Grand, _winnerGrand, _winnerGrandWinnerNameTxtWinnerNameTxt),
                new JackpotEligibilityWinnerElement(JackpotPoolType.Super, _winnerSuper, _winnerSuperWinnerNameTxtWinnerNameTxt)
            };

            _closeButton.Active = false;
            _levelButton.Active = false;
            HideTooltip();

            Panel_ShowStaticPanelGame();

            return this;
        }

        /// <summary>
        /// Only posts the in-game fade-in; it does not touch _isHidden or the show and hide tasks.
        /// </summary>
        public override void StartInGameMode()
        {
            Panel_ShowFadeInPanelGame();
        }

        /// <summary>
        /// Bets are read by index in tooltip order: bets[0] Minor, bets[1] Major, bets[2] Grand,
        /// bets[3] Super. The array needs at least four entries or indexing throws. Each call
        /// builds new tooltip objects and replaces the previous Canceled handlers on the touch
        /// hook with their own.
        /// </summary>
        public void SetPoolTooltips(double[] bets)
        {
            // Detaching first keeps the hook from holding and hiding tooltips from an earlier call
            // on every later cancel.
            UnsubscribePoolTooltips();
            var tooltips = new[]
            {
                new JackpotPrizePoolTooltip(_badgeMinor, TooltipStatusMinor_ShowStatusTooltip, TooltipStatusMinor_Hide, _tooltipStatusMinorBetTxt),
                new JackpotPrizePoolTooltip(_badgeMajor, TooltipStatusMajor_ShowStatusTooltip, TooltipStatusMajor_Hide, _tooltipStatusMajorBetTxt),
                new JackpotPrizePoolTooltip(_badgeGrand, TooltipStatusGrand_ShowStatusTooltip, TooltipStatusGrand_Hide, _tooltipStatusGrandBetTxt),
                new JackpotPrizePoolTooltip(_badgeSuper, TooltipStatusSuper_ShowStatusTooltip, TooltipStatusSuper_Hide, _tooltipStatusSuperBetTxt)
            };
            // Stored before the loop so UnsubscribePoolTooltips can later detach exactly the
            // handlers attached below.
            _poolTooltips = tooltips;

            for (var i = 0; i < tooltips.Length; i++)
            {
                var tooltip = tooltips[i];
                // The index pairs bets with tooltip order, so with four bets the third value,
                // bets[2], becomes the Grand tooltip text; extra entries past the fourth are
                // ignored.
                tooltip.SetText(bets[i].ToCommaSeparatedString());
                // The lambda captures the loop-local tooltip, so each badge click opens its own
                // tooltip; adding the Jackpot exclusivity state to the hook then keeps it open
                // until the hook cancels.
                tooltip.Clicked += () =>
                {
                    tooltip.ShowTooltip();
                    _touchHook.Add(ExclusivityState.Jackpot);
                };
                // A cancel on the hook hides all four tooltips at once, whichever one is open.
                _touchHook.Canceled += tooltip.HideTooltip;
            }
        }

        /// <summary>
        /// Stores the caller's hook rather than creating one; later unsubscribes act on whichever
        /// hook is stored at that moment.
        /// </summary>
        public void CreateTouchHook(TouchHook machineTouchHook)
        {
            _touchHook = machineTouchHook;
        }

        /// <summary>
        /// Ignores noAnimations and responseTimestamp and feeds the same array to both prize and
        /// winner updates.
        /// </summary>
        public override void UpdatePools(JackpotPool[] pools, bool noAnimations, long? responseTimestamp)
        {
            UpdatePools(pools);
            UpdateWinners(pools);
        }

        /// <summary>
        /// Only restarts the shimmer; pool badges stay as Disable left them until ChangePoolsState
        /// enables them again.
        /// </summary>
        public override void Enable()
        {
            if (!_isPanelEnabled)
            {
                _isPanelEnabled = true;
                StartShimmer();
            }
        }

        /// <summary>
        /// Types listed in neither array keep their current state, and a type listed in both is
        /// enabled first and then disabled, so it ends disabled.
        /// </summary>
        public override void ChangePoolsState(JackpotPoolType[] eligiblePoolTypes, JackpotPoolType[] notEligiblePoolTypes)
        {
            // Filtering is by membership, so the order or repetition of types in the arguments has
            // no effect.
            var eligiblePools = _poolsElements.Where(element => eligiblePoolTypes.Contains(element.Type)).ToArray();
            var notEligiblePools = _poolsElements.Where(element => notEligiblePoolTypes.Contains(element.Type)).ToArray();

            // Particles fire at most once per call, however many pools switch on; for example
            // eligible {Minor, Major} with only Major disabled enables both and plays particles
            // once.
            var enableShowParticles = false;

            foreach (var pool in eligiblePools)
            {
                // Checked before enabling, since after Enable the pool would no longer report the
                // earlier disabled state.
                if (!pool.IsEnabled)
                {
                    enableShowParticles = true;
                }

                // While hidden the badge is switched on without its intro animation, and the
                // particle step below is skipped too.
                if (_isHidden)
                {
                    pool.Enable();
                }
                else
                {
                    pool.EnableWithAnimation();
                }
            }

            if (enableShowParticles && !_isHidden)
            {
                ShowParticles_Show();
            }

            foreach (var pool in notEligiblePools)
            {
                pool.Disable();
            }
        }

        /// <summary>
        /// Disables every pool badge, not only eligible ones, and stops the shimmer; a second call
        /// returns early through the flag.
        /// </summary>
        public override void Disable()
        {
            if (!_isPanelEnabled)
            {
                return;
            }

            _isPanelEnabled = false;

            foreach (var pool in _poolsElements)
            {
                pool.Disable();
            }

            StopShimmer();
        }

        /// <summary>
        /// Async void, so callers cannot await it; Show and CloseInternal learn of the running
        /// fade-in through _showTask instead.
        /// </summary>
        public override async void Show()
        {
            if (_isClosed) return;

            // Re-enables the buttons that CloseInternal or ShowProgressionReward may have
            // disabled; the _isClosed check above keeps this from undoing a close.
            _openButton.Disabled = false;
            _levelButton.Disabled = false;
            _closeButton.Disabled = false;

            // Fade-in starts before the open button fades out and OnShowPanel fires, so all three
            // begin together.
            _showTask = _panel.PostStateMachineEventAsync("ShowFadeInPanel");
            OpenButtonContainer_ShowFadeOutBtn();
            OnShowPanel();
            await _showTask;
            _showTask = null;
            // Cleared only after the animation, so ShowTooltip still returns early while the panel
            // is fading in.
            _isHidden = false;
        }

        /// <summary>
        /// Posts the fade-out even when closed; only the open button return depends on _isClosed,
        /// so a closed panel hides without leaving a way to reopen it.
        /// </summary>
        public override async void Hide()
        {
            _hideTask = _panel.PostStateMachineEventAsync("ShowFadeOutPanel");

            if (!_isClosed)
            {
                OpenButtonContainer_ShowFadeInBtn();
            }

            // OnHidingPanel fires as the animation starts and OnHidePanel only after it ends, with
            // the bet tooltip hidden in between.
            OnHidingPanel();
            await _hideTask;
            HideTooltip();
            OnHidePanel();
            _hideTask = null;
            _isHidden = true;
        }

        /// <summary>
        /// Writes the level to both the button and the tooltip, the level reward to the coins text,
        /// updates the bar, then sets the button to its up state and allows the level tooltip.
        /// </summary>
        public void SetProgressionInfoButttonText(JackpotProgressionInfoModel progressionInfo)
        {
            _levelButtonTxt.TextLineRenderer.Text = TypeExtensions.ToCommaSeparatedString(progressionInfo.Level);
            _levelTxt.TextLineRenderer.Text = TypeExtensions.ToCommaSeparatedString(progressionInfo.Level);
            _coinsTxt.TextLineRenderer.Text = TypeExtensions.ToCommaSeparatedString(progressionInfo.LevelReward);
            _jackpotProgress.SetProgress(progressionInfo);
            LevelButton_Up();
            _isProgressAvailable = true;
        }

        /// <summary>
        /// Also puts the level button in its disabled visual state, so ShowJackpotProgressionInfo
        /// ignores clicks until progression info is set again.
        /// </summary>
        public void DisableProgressionButton()
        {
            _isProgressAvailable = false;
            LevelButton_Dis();
        }

        public async Task ShowProgressionReward(JackpotProgressionInfoModel progressionInfo, double reward)
        {
            // Cancelling first closes any open pool tooltip or level tooltip through the hook's
            // Canceled handlers before the reward plays.
            _touchHook.Cancel();

            if (_isHidden)
            {
                // Show is async void and not awaited here, so the bar animation can start while
                // the panel is still fading in.
                Show();
            }

            // Keeps the level tooltip from opening over the points tooltip while the reward plays;
            // re-enabled only after the fade-out completes.
            _levelButton.Disabled = true;

            // Sets the texts and bar from progressionInfo first, then the points tooltip fades in,
            // the bar animates the reward, and the method waits for the fade-out.
            SetProgressionInfoButttonText(progressionInfo);
            TooltipProgress_ShowFadeInJackpotPointsTooltip();
            await _jackpotProgress.AnimateProgressBar(progressionInfo, reward);
            await _tooltipProgress.PostStateMachineEventAsync("ShowFadeOutJackpotPointsTooltip");
            _levelButton.Disabled = false;
        }

        private void OnInfoButtonClicked()
        {
            // Cancels the hook so open tooltips close before the info view is requested from the
            // base.
            _touchHook.Cancel();
            OnShowInfoClick();
        }

        /// <summary>
        /// Removes the progression handler and the tooltip handlers added in SetPoolTooltips from
        /// the shared hook.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Skipped on the finalizer path and when no hook was ever supplied, since both
            // detaches need a live hook.
            if (disposing && _touchHook != null)
            {
                _touchHook.Canceled -= HideProgressionInfo;
                UnsubscribePoolTooltips();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Detaches from the currently stored hook and clears the list, so a second call does
        /// nothing.
        /// </summary>
        private void UnsubscribePoolTooltips()
        {
            if (_poolTooltips == null) return;

            foreach (var tooltip in _poolTooltips)
            {
                _touchHook.Canceled -= tooltip.HideTooltip;
            }

            _poolTooltips = null;
        }

        /// <summary>
        /// Does nothing until progression info is available; otherwise fades in the level tooltip,
        /// passes the info button to the hook's AddCumulative, and arranges for the next cancel to
        /// fade it out.
        /// </summary>
        private void ShowJackpotProgressionInfo()
        {
            if (_isProgressAvailable)
            {
                TooltipProgress_ShowFadeInJackpotLevelTooltip();
                _touchHook.AddCumulative(_infoBtn);
                _touchHook.Canceled += HideProgressionInfo;
            }
        }

        private void HideProgressionInfo()
        {
            // Removing itself first makes the handler fire once per subscription.
            _touchHook.Canceled -= HideProgressionInfo;
            TooltipProgress_ShowFadeOutJackpotLevelTooltip();
        }

        /// <summary>
        /// Matches each element to the first pool of the same type; types missing from the array
        /// keep their old prize, and later duplicates are ignored.
        /// </summary>
        private void UpdatePools(JackpotPool[] jackpotPools)
        {
            foreach (var poolElement in _poolsElements)
            {
                var pool = jackpotPools.FirstOrDefault(jackpotPool => jackpotPool.Type == poolElement.Type);
                if (pool != null)
                {
                    poolElement.UpdatePool(pool.Prize);
                }
            }
        }

        /// <summary>
        /// Same first-match rule as UpdatePools, applied to the current winner set, which is empty
        /// in in-game mode.
        /// </summary>
        private void UpdateWinners(JackpotPool[] pools)
        {
            foreach (var winnerElement in _winnersElements)
            {
                var pool = pools.FirstOrDefault(jackpotPool => jackpotPool.Type == winnerElement.Type);
                if (pool != null)
                {
                    winnerElement.SetWinner(pool);
                }
            }
        }

        /// <summary>
        /// Used for the general eligibility case: shows the not-eligible state and the required
        /// total bet; does nothing while hidden.
        /// </summary>
        public void ShowTooltip(double requiredTotalBet)
        {
            if (_isHidden) return;

            IsTooltipVisible = true;
            Tooltip_NotEligibleBetTooltip();
            _tooltipTxtForJackpot.TextLineRenderer.Text = TypeExtensions.ToCommaSeparatedString(requiredTotalBet);
        }

        /// <summary>
        /// Eligible for Super shows the eligible state and leaves the text unchanged; otherwise the
        /// non-eligible Super state shows the required bet in a different text node than the other
        /// overload.
        /// </summary>
        public void ShowTooltip(double requiredTotalBet, bool isEligibleForSuper)
        {
            if (_isHidden) return;

            IsTooltipVisible = true;

            if (isEligibleForSuper)
            {
                Tooltip_EligibleBetTooltip();
            }
            else
            {
                Tooltip_NonEligibleSuperBetTooltip();
                _tooltipTxt.TextLineRenderer.Text = TypeExtensions.ToCommaSeparatedString(requiredTotalBet);
            }
        }

        /// <summary>
        /// Runs even while hidden and clears the flag, and Hide calls it after every fade-out.
        /// </summary>
        public override void HideTooltip()
        {
            IsTooltipVisible = false;
            Tooltip_HideBetTooltip();
        }

        protected override async void CloseInternal(bool fast)
        {
            // Closing is one-way; repeated calls return at once.
            if (_isClosed) return;

            _isClosed = true;

            _openButton.Disabled = true;
            _levelButton.Disabled = true;

            // Snapshotted because Show and Hide set these fields to null after their awaits, which
            // would change the branch taken midway.
            var showTask = _showTask;
            var hideTask = _hideTask;

            // Hide in progress: wait for it, then fade the open button out; Hide itself skipped
            // showing it because _isClosed is already set.
            if (hideTask != null)
            {
                _closeButton.Disabled = true;
                await hideTask;
                // Runs through ContextMarshaller on Game after the await, so the state machine
                // event is posted from that context.
                ContextMarshaller.MarshalAsync(Game, () => OpenButtonContainer_ShowFadeOutBtn());
            }
            else if(showTask != null)
            {
                await showTask;
                ContextMarshaller.MarshalAsync(Game, Hide);
            }
            else
            {
                // Idle and hidden only needs the open button removed; idle and visible hides the
                // panel, which leaves the open button hidden because _isClosed is set.
                if (_isHidden)
                {
                    _closeButton.Disabled = true;
                    OpenButtonContainer_ShowFadeOutBtn();
                }
                else
                {
                    Hide();
                }
            }
        }

        /// <summary>
        /// Shimmer lives on the root scene object's state machine; StopShimmer ends it by posting
        /// "_default" to the same machine.
        /// </summary>
        private void StartShimmer() => ((ControlNode)_sceneObject).PostStateMachineEvent("_ShimmerStart");

        private void StopShimmer() => ((ControlNode)_sceneObject).PostStateMachineEvent("_default");

        private ContainerNode GetJackpotCheatParentNode() => _winnerMajor;

        private Size GetJackpotCheatSize() => _majorTxt.TextRenderer.Size;


        /// <summary>
        /// From here on, each wrapper posts one fixed event name to one node's state machine and
        /// returns without waiting; names must match the states defined in the scene.
        /// </summary>
        public void Panel_HidePanel()
        {
            _panel.PostStateMachineEvent("HidePanel");
        }
        
        /// <summary>
        /// InitPanel uses this to set the panel without animation; Show and Hide post the fade
        /// events through the async call instead of the wrappers below.
        /// </summary>
        public void Panel_ShowStaticPanel()
        {
            _panel.PostStateMachineEvent("ShowStaticPanel");
        }
        
        public void Panel_ShowFadeInPanel()
        {
            _panel.PostStateMachineEvent("ShowFadeInPanel");
        }
        
        public void Panel_ShowFadeOutPanel()
        {
            _panel.PostStateMachineEvent("ShowFadeOutPanel");
        }
        
        public void Panel_ShowStaticPanelGame()
        {
            _panel.PostStateMachineEvent("ShowStaticPanelGame");
        }
        
        public void Panel_ShowFadeInPanelGame()
        {
            _panel.PostStateMachineEvent("ShowFadeInPanelGame");
        }

        /// <summary>
        /// Bet tooltip states: HideTooltip, the ShowTooltip overloads and the tooltip modes all go
        /// through these four.
        /// </summary>
        public void Tooltip_HideBetTooltip()
        {
            _tooltip.PostStateMachineEvent("HideBetTooltip");
        }
        
        public void Tooltip_EligibleBetTooltip()
        {
            _tooltip.PostStateMachineEvent("EligibleBetTooltip");
        }
        
        public void Tooltip_NonEligibleSuperBetTooltip()
        {
            _tooltip.PostStateMachineEvent("NonEligibleSuperBetTooltip");
        }
        
        public void Tooltip_NotEligibleBetTooltip()
        {
            _tooltip.PostStateMachineEvent("NotEligibleBetTooltip");
        }
        
        /// <summary>
        /// Progression tooltip states, shared by the level tooltip and the points tooltip on the
        /// same node.
        /// </summary>
        public void TooltipProgress_HideTooltip()
        {
            _tooltipProgress.PostStateMachineEvent("HideTooltip");
        }
        
        public void TooltipProgress_ShowStaticJackpotLevelTooltip()
        {
            _tooltipProgress.PostStateMachineEvent("ShowStaticJackpotLevelTooltip");
        }
        
        public void TooltipProgress_ShowFadeInJackpotLevelTooltip()
        {
            _tooltipProgress.PostStateMachineEvent("ShowFadeInJackpotLevelTooltip");
        }
        
        public void TooltipProgress_ShowFadeOutJackpotLevelTooltip()
        {
            _tooltipProgress.PostStateMachineEvent("ShowFadeOutJackpotLevelTooltip");
        }
        
        public void TooltipProgress_ShowStaticJackpotPointsTooltip()
        {
            _tooltipProgress.PostStateMachineEvent("ShowStaticJackpotPointsTooltip");
        }
        
        public void TooltipProgress_ShowFadeInJackpotPointsTooltip()
        {
            _tooltipProgress.PostStateMachineEvent("ShowFadeInJackpotPointsTooltip");
        }
        
        public void TooltipProgress_ShowFadeOutJackpotPointsTooltip()
        {
            _tooltipProgress.PostStateMachineEvent("ShowFadeOutJackpotPointsTooltip");
        }

        /// <summary>
        /// Info button visual states; nothing in this class calls these.
        /// </summary>
        public void InfoBtn_NoSoundHover()
        {
            _infoBtn.PostStateMachineEvent("noSoundHover");
        }
        
        public void InfoBtn_YesSoundHover()
        {
            _infoBtn.PostStateMachineEvent("yesSoundHover");
        }
        
        public void InfoBtn_Up()
        {
            _infoBtn.PostStateMachineEvent("up");
        }
        
        /// <summary>
        /// Level button states that SetProgressionInfoButttonText and DisableProgressionButton use
        /// to match _isProgressAvailable.
        /// </summary>
        public void LevelButton_Up()
        {
            _levelButton.PostStateMachineEvent("up");
        }
        
        public void LevelButton_Dis()
        {
            _levelButton.PostStateMachineEvent("dis");
        }

        public void CloseButton_NoSoundHover()
        {
            _closeButton.PostStateMachineEvent("noSoundHover");
        }
        
        public void CloseButton_YesSoundHover()
        {
            _closeButton.PostStateMachineEvent("yesSoundHover");
        }
        
        public void CloseButton_Up()
        {
            _closeButton.PostStateMachineEvent("up");
        }

        /// <summary>
        /// Particles for ChangePoolsState, played when at least one pool switches from disabled to
        /// enabled while the panel is visible.
        /// </summary>
        public void ShowParticles_Hide()
        {
            _showParticles.PostStateMachineEvent("hide");
        }
        
        public void ShowParticles_Show()
        {
            _showParticles.PostStateMachineEvent("show");
        }

        /// <summary>
        /// Winner node states for each of the four pools, one wrapper per state per pool.
        /// </summary>
        public void WinnerSuper_Hide()
        {
            _winnerSuper.PostStateMachineEvent("Hide");
        }
        
        public void WinnerSuper_ShowFadeIn()
        {
            _winnerSuper.PostStateMachineEvent("ShowFadeIn");
        }
        
        public void WinnerSuper_ShowStatic()
        {
            _winnerSuper.PostStateMachineEvent("ShowStatic");
        }
        
        public void WinnerSuper_ShowFadeOut()
        {
            _winnerSuper.PostStateMachineEvent("ShowFadeOut");
        }
        
        public void WinnerSuper_ShowFinalFadeIn()
        {
            _winnerSuper.PostStateMachineEvent("ShowFinalFadeIn");
        }
        
        public void WinnerSuper_ShowFinalStatic()
        {
            _winnerSuper.PostStateMachineEvent("ShowFinalStatic");
        }
        
        public void WinnerSuper_ShowFinalWinnerStatic()
        {
            _winnerSuper.PostStateMachineEvent("ShowFinalWinnerStatic");
        }
        
        public void WinnerGrand_Hide()
        {
            _winnerGrand.PostStateMachineEvent("Hide");
        }
        
        public void WinnerGrand_ShowFadeIn()
        {
            _winnerGrand.PostStateMachineEvent("ShowFadeIn");
        }
        
        public void WinnerGrand_ShowStatic()
        {
            _winnerGrand.PostStateMachineEvent("ShowStatic");
        }
        
        public void WinnerGrand_ShowFadeOut()
        {
            _winnerGrand.PostStateMachineEvent("ShowFadeOut");
        }
        
        public void WinnerGrand_ShowFinalFadeIn()
        {
            _winnerGrand.PostStateMachineEvent("ShowFinalFadeIn");
        }
        
        public void WinnerGrand_ShowFinalStatic()
        {
            _winnerGrand.PostStateMachineEvent("ShowFinalStatic");
        }
        
        public void WinnerGrand_ShowFinalWinnerStatic()
        {
            _winnerGrand.PostStateMachineEvent("ShowFinalWinnerStatic");
        }
        
        public void WinnerMajor_Hide()
        {
            _winnerMajor.PostStateMachineEvent("Hide");
        }
        
        public void WinnerMajor_ShowFadeIn()
        {
            _winnerMajor.PostStateMachineEvent("ShowFadeIn");
        }
        
        public void WinnerMajor_ShowStatic()
        {
            _winnerMajor.PostStateMachineEvent("ShowStatic");
        }
        
        public void WinnerMajor_ShowFadeOut()
        {
            _winnerMajor.PostStateMachineEvent("ShowFadeOut");
        }
        
        public void WinnerMajor_ShowFinalFadeIn()
        {
            _winnerMajor.PostStateMachineEvent("ShowFinalFadeIn");
        }
        
        public void WinnerMajor_ShowFinalStatic()
        {
            _winnerMajor.PostStateMachineEvent("ShowFinalStatic");
        }
        
        public void WinnerMajor_ShowFinalWinnerStatic()
        {
            _winnerMajor.PostStateMachineEvent("ShowFinalWinnerStatic");
        }
        
        public void WinnerMinor_Hide()
        {
            _winnerMinor.PostStateMachineEvent("Hide");
        }
        
        public void WinnerMinor_ShowFadeIn()
        {
            _winnerMinor.PostStateMachineEvent("ShowFadeIn");
        }
        
        public void WinnerMinor_ShowStatic()
        {
            _winnerMinor.PostStateMachineEvent("ShowStatic");
        }
        
        public void WinnerMinor_ShowFadeOut()
        {
            _winnerMinor.PostStateMachineEvent("ShowFadeOut");
        }
        
        public void WinnerMinor_ShowFinalFadeIn()
        {
            _winnerMinor.PostStateMachineEvent("ShowFinalFadeIn");
        }
        
        public void WinnerMinor_ShowFinalStatic()
        {
            _winnerMinor.PostStateMachineEvent("ShowFinalStatic");
        }
        
        public void WinnerMinor_ShowFinalWinnerStatic()
        {
            _winnerMinor.PostStateMachineEvent("ShowFinalWinnerStatic");
        }

        /// <summary>
        /// Badge states passed into the pool helpers in the constructor; the static and animated
        /// enables are chosen by _isHidden in ChangePoolsState.
        /// </summary>
        public void BadgeMinor_EnableStatic()
        {
            _badgeMinor.PostStateMachineEvent("enableStatic");
        }
        
        public void BadgeMinor_EnableIn()
        {
            _badgeMinor.PostStateMachineEvent("enableIn");
        }
        
        public void BadgeMinor_Disable()
        {
            _badgeMinor.PostStateMachineEvent("disable");
        }
        
        public void BadgeMajor_EnableStatic()
        {
            _badgeMajor.PostStateMachineEvent("enableStatic");
        }
        
        public void BadgeMajor_EnableIn()
        {
            _badgeMajor.PostStateMachineEvent("enableIn");
        }
        
        public void BadgeMajor_Disable()
        {
            _badgeMajor.PostStateMachineEvent("disable");
        }
        
        public void BadgeGrand_EnableStatic()
        {
            _badgeGrand.PostStateMachineEvent("enableStatic");
        }
        
        public void BadgeGrand_EnableIn()
        {
            _badgeGrand.PostStateMachineEvent("enableIn");
        }
        
        public void BadgeGrand_Disable()
        {
            _badgeGrand.PostStateMachineEvent("disable");
        }
        
        public void BadgeSuper_EnableStatic()
        {
            _badgeSuper.PostStateMachineEvent("enableStatic");
        }
        
        public void BadgeSuper_EnableIn()
        {
            _badgeSuper.PostStateMachineEvent("enableIn");
        }
        
        public void BadgeSuper_Disable()
        {
            _badgeSuper.PostStateMachineEvent("disable");
        }
        
        /// <summary>
        /// Status tooltip show and hide callbacks handed to the four pool tooltips in
        /// SetPoolTooltips.
        /// </summary>
        public void TooltipStatusMinor_Hide()
        {
            _tooltipStatusMinor.PostStateMachineEvent("Hide");
        }
        
        public void TooltipStatusMinor_ShowStatusTooltip()
        {
            _tooltipStatusMinor.PostStateMachineEvent("ShowStatusTooltip");
        }
        
        public void TooltipStatusMajor_Hide()
        {
            _tooltipStatusMajor.PostStateMachineEvent("Hide");
        }
        
        public void TooltipStatusMajor_ShowStatusTooltip()
        {
            _tooltipStatusMajor.PostStateMachineEvent("ShowStatusTooltip");
        }
        
        public void TooltipStatusGrand_Hide()
        {
            _tooltipStatusGrand.PostStateMachineEvent("Hide");
        }
        
        public void TooltipStatusGrand_ShowStatusTooltip()
        {
            _tooltipStatusGrand.PostStateMachineEvent("ShowStatusTooltip");
        }
        
        public void TooltipStatusSuper_Hide()
        {
            _tooltipStatusSuper.PostStateMachineEvent("Hide");
        }
        
        public void TooltipStatusSuper_ShowStatusTooltip()
        {
            _tooltipStatusSuper.PostStateMachineEvent("ShowStatusTooltip");
        }

        /// <summary>
        /// Open button container states; Show fades it out, Hide fades it in unless closed, and
        /// CloseInternal fades it out.
        /// </summary>
        public void OpenButtonContainer_HideBtn()
        {
            _openButtonContainer.PostStateMachineEvent("HideBtn");
        }
        
        public void OpenButtonContainer_ShowFadeOutBtn()
        {
            _openButtonContainer.PostStateMachineEvent("ShowFadeOutBtn");
        }
        
        public void OpenButtonContainer_ShowFadeInBtn()
        {
            _openButtonContainer.PostStateMachineEvent("ShowFadeInBtn");
        }
        
        public void OpenButtonContainer_ShowStaticBtn()
        {
            _openButtonContainer.PostStateMachineEvent("ShowStaticBtn");
        }
        
        public void OpenButton_NoSoundHover()
        {
            _openButton.PostStateMachineEvent("noSoundHover");
        }
        
        public void OpenButton_YesSoundHover()
        {
            _openButton.PostStateMachineEvent("yesSoundHover");
        }
        
        public void OpenButton_Up()
        {
            _openButton.PostStateMachineEvent("up");
        }

		/// <summary>
		/// Lookups are scoped to a parent node, so each parent has to be assigned before its
		/// children: the scene object first, then the panel, tooltips, level button, badges and
		/// winner nodes under it.
		/// </summary>
		protected override void InitializeComponents()
        {
            _panel = _sceneObject.FindById<ControlNode>("panel");
            _openButtonContainer = _sceneObject.FindById<ControlNode>("OpenButtonContainer");
            _tooltip = _panel.FindById<ControlNode>("Tooltip");
            _tooltipProgress = _panel.FindById<ControlNode>("TooltipProgress");
            _levelButton = _panel.FindById<ButtonNode>("LevelButton");
            _closeButton = _panel.FindById<ButtonNode>("CloseButton");
            _showParticles = _panel.FindById<ControlNode>("ShowParticles");
            _minorTxt = _panel.FindById<BitmapTextNode>("MinorTxt");
            _majorTxt = _panel.FindById<BitmapTextNode>("MajorTxt");
            _grandTxt = _panel.FindById<BitmapTextNode>("GrandTxt");
            _superTxt = _panel.FindById<BitmapTextNode>("SuperTxt");
            _winnerSuper = _panel.FindById<ControlNode>("WinnerSuper");
            _winnerGrand = _panel.FindById<ControlNode>("WinnerGrand");
            _winnerMajor = _panel.FindById<ControlNode>("WinnerMajor");
            _winnerMinor = _panel.FindById<ControlNode>("WinnerMinor");
            _badgeMinor = _panel.FindById<WidgetNode>("BadgeMinor");
            _badgeMajor = _panel.FindById<WidgetNode>("BadgeMajor");
            _badgeGrand = _panel.FindById<WidgetNode>("BadgeGrand");
            _badgeSuper = _panel.FindById<WidgetNode>("BadgeSuper");
            _tooltipStatusMinor = _panel.FindById<ControlNode>("TooltipStatusMinor");
            _tooltipStatusMajor = _panel.FindById<ControlNode>("TooltipStatusMajor");
            _tooltipStatusGrand = _panel.FindById<ControlNode>("TooltipStatusGrand");
            _tooltipStatusSuper = _panel.FindById<ControlNode>("TooltipStatusSuper");
            // The open button sits under its own container rather than under the panel, so it
            // stays reachable while the panel is hidden.
            _openButton = _openButtonContainer.FindById<ButtonNode>("OpenButton");
            _tooltipTxtBetHigher = _tooltip.FindById<BitmapTextNode>("TooltipTxtBetHigher");
            _tooltipTxt = _tooltip.FindById<BitmapTextNode>("TooltipTxt");
            _tooltipTxtForJackpot = _tooltip.FindById<BitmapTextNode>("TooltipTxtForJackpot");
            _infoTouchArea = _tooltipProgress.FindById<ContainerNode>("InfoTouchArea");
            _coinsTxt = _tooltipProgress.FindById<BitmapTextNode>("CoinsTxt");
            _txtReachNext = _tooltipProgress.FindById<BitmapTextNode>("txtReachNext");
            _levelTxt = _tooltipProgress.FindById<BitmapTextNode>("LevelTxt");
            _pointsTxt = _tooltipProgress.FindById<MultilineBitmapTextNode>("PointsTxt");
            _infoBtn = _tooltipProgress.FindById<ButtonNode>("InfoBtn");
            _progress = _tooltipProgress.FindById<ProgressBarNode>("progress");
            _levelButtonTxt = _levelButton.FindById<BitmapTextNode>("LevelButtonTxt");
            _txtJackpotDis = _levelButton.FindById<BitmapTextNode>("txtJackpotDis");
            _txtJackpot = _levelButton.FindById<BitmapTextNode>("txtJackpot");
            _txtMinorDis = _badgeMinor.FindById<BitmapTextNode>("txtMinorDis");
            _txtMajorDis = _badgeMajor.FindById<BitmapTextNode>("txtMajorDis");
            _txtGrandDis = _badgeGrand.FindById<BitmapTextNode>("txtGrandDis");
            _txtSuperDis = _badgeSuper.FindById<BitmapTextNode>("txtSuperDis");
            // Each winner node has a "WinnerNameTxt" container holding a text node of the same ID;
            // searching from the container picks the inner one.
            _winnerSuperWinnerNameTxt = _winnerSuper.FindById<ContainerNode>("WinnerNameTxt");
            _winnerGrandWinnerNameTxt = _winnerGrand.FindById<ContainerNode>("WinnerNameTxt");
            _winnerMajorWinnerNameTxt = _winnerMajor.FindById<ContainerNode>("WinnerNameTxt");
            _winnerMinorWinnerNameTxt = _winnerMinor.FindById<ContainerNode>("WinnerNameTxt");
            _tooltipStatusMinorBetTxt = _tooltipStatusMinor.FindById<MultilineBitmapTextNode>("BetTxt");
            _tooltipStatusMajorBetTxt = _tooltipStatusMajor.FindById<MultilineBitmapTextNode>("BetTxt");
            _tooltipStatusGrandBetTxt = _tooltipStatusGrand.FindById<MultilineBitmapTextNode>("BetTxt");
            _tooltipStatusSuperBetTxt = _tooltipStatusSuper.FindById<MultilineBitmapTextNode>("BetTxt");
            // The bar node has a child with the same "progress" ID, and the percentage text is
            // found under that child.
            _progressprogress = _progress.FindById<ContainerNode>("progress");
            _winnerSuperWinnerNameTxtWinnerNameTxt = _winnerSuperWinnerNameTxt.FindById<TtfTextNode>("WinnerNameTxt");
            _winnerGrandWinnerNameTxtWinnerNameTxt = _winnerGrandWinnerNameTxt.FindById<TtfTextNode>("WinnerNameTxt");
            _winnerMajorWinnerNameTxtWinnerNameTxt = _winnerMajorWinnerNameTxt.FindById<TtfTextNode>("WinnerNameTxt");
            _winnerMinorWinnerNameTxtWinnerNameTxt = _winnerMinorWinnerNameTxt.FindById<TtfTextNode>("WinnerNameTxt");
            _progressTxt = _progressprogress.FindById<BitmapTextNode>("ProgressTxt");
            // Called after the fields are set.
            base.InitializeComponents();
		}
	}
}
