/*
 * Drives a three-tier jackpot panel (Minor, Major, Grand) loaded from a scene file, mostly by
 * posting named events to the state machines of scene nodes that InitializeComponents looks up by
 * id. Public methods update amounts and winner names, play bet and winner animations, toggle locks
 * and show tooltips. A single-shot timer hides tooltips after 5000 ms. A touch hook, created while
 * a lock tooltip is open, closes it on a touch outside the panel. Minimizing and maximizing swap
 * which button click handler is attached, and a flag records the state so winner animations are
 * skipped while minimized.
 */
using System;
using System.Threading.Tasks;
using Monosyne;
using Monosyne.Components;
using Monosyne.Content;
using Monosyne.Events;
using Monosyne.Ext;
using Monosyne.Ext.Utils;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using SF.Common.UI;
using BRITEVEX.Contracts.Common;
using BRITEVEX.SagaJackpot.Enum;
using BRITEVEX.SagaJackpot.View.Interface;
using BRITEVEX.Presenters.Presenter;
// ReSharper disable InconsistentNaming

namespace BRITEVEX.SagaJackpot.View.Machine
{
    /// <summary>
    /// Binds the panel to its scene resource; every node field below is resolved from that scene by
    /// id in InitializeComponents.
    /// </summary>
    [SceneResourceAttribute("Saga/JackpotPanel/sceneJackpotPanel@.object")]
    public class SagaJackpotPanel : UIControlV3, ISagaJackpotPanel
    {
        /// <summary>
        /// Injected factory used by CreateTouchHook to build a fresh hook each time a lock tooltip
        /// opens.
        /// </summary>
        private readonly ITouchHookBuilder _touchHookBuilder;
        /// <summary>
        /// Starts with an empty handler, so Dispose can raise it without a null check; external
        /// code can only add or remove handlers, never clear it.
        /// </summary>
        public event Action Disposing = () => { };
        /// <summary>
        /// Raised with the tier whose invisible lock button got a touch-up; like Disposing, it
        /// starts with an empty handler so raising it needs no null check.
        /// </summary>
        public event Action<SagaJackpotMiniGameType> JackpotLockClicked = a => { };

        /// <summary>
        /// State-machine event names shared by ShowWinner and the WinnerAnimation wrapper methods,
        /// so both paths post the same string.
        /// </summary>
        private const string WinnerStateName = "winner";
        private const string WinnerLockStateName = "winnerLock";
        
        /// <summary>
        /// True between OnMinimize and OnMaximize; ShowWinner reads it to skip winner animations
        /// while only the small button is visible.
        /// </summary>
        private bool _isMinimized;
        /// <summary>
        /// Set to null in Dispose after it is stopped and unhooked; methods that use it assume the
        /// panel has not been disposed.
        /// </summary>
        private GameTimer _tooltipTimer;
        /// <summary>
        /// Null until the first lock tooltip opens; ClearTouchHook checks it before use.
        /// </summary>
        private ITouchHook _touchHook;
        private const int TooltipShowDelayMs = 5000;

        /// <summary>
        /// Public node references filled by InitializeComponents; each is either a root scene node
        /// or a child found under one of them, and their names mirror the scene ids.
        /// </summary>
        public ControlNode _showBtn;
        public ControlNode _panelJackpot;
        public ControlNode _sounds;
        public ButtonNode _btnJackpot;
        public ContainerNode _btnBig;
        public ButtonNode _btnPanel;
        public ControlNode _tooltipBet;
        public ControlNode _baseMinor;
        public ControlNode _amountMinor;
        public ControlNode _betAnimationMinor;
        public BitmapTextNode _txtMinor;
        public ControlNode _winnerAnimationMinor;
        public ControlNode _lockMinor;
        public ControlNode _tooltipMinor;
        public WidgetNode _fakeBtnLockMinor;
        public ControlNode _baseMajor;
        public ControlNode _amountMajor;
        public ControlNode _betAnimationMajor;
        public BitmapTextNode _txtMajor;
        public ControlNode _winnerAnimationMajor;
        public ControlNode _lockMajor;
        public ControlNode _tooltipMajor;
        public WidgetNode _fakeBtnLockMajor;
        public ControlNode _baseGrand;
        public ControlNode _amountGrand;
        public ControlNode _betAnimationGrand;
        public BitmapTextNode _txtGrand;
        public ControlNode _winnerAnimationGrand;
        public ControlNode _lockGrand;
        public ControlNode _tooltipGrand;
        public WidgetNode _fakeBtnLockGrand;
        public ButtonNode _btnBigbtnJackpot;
        public ContainerNode _texts;
        public BitmapTextNode _txtTooltip;
        public BitmapTextNode _amountTxtMinor;
        public BitmapTextNode _txtNameMinor;
        public BitmapTextNode _txtWinnerMinor;
        public BitmapTextNode _minorDim;
        public LayeredBitmap2TextNode _titleMinor;
        public MultilineBitmapTextNode _txtTooltipMinor;
        public BitmapTextNode _amountTxtMajor;
        public BitmapTextNode _txtNameMajor;
        public BitmapTextNode _txtWinnerMajor;
        public BitmapTextNode _majorDim;
        public LayeredBitmap2TextNode _titleMajor;
        public MultilineBitmapTextNode _txtTooltipMajor;
        public BitmapTextNode _amountTxtGrand;
        public BitmapTextNode _txtNameGrand;
        public BitmapTextNode _txtWinnerGrand;
        public BitmapTextNode _grandDim;
        public LayeredBitmap2TextNode _titleGrand;
        public MultilineBitmapTextNode _txtTooltipGrand;
        public BitmapTextNode _bet_higher_to_increase_your_chance_to_win_a_jackpot;
        public BitmapTextNode _bet_to_play_all_jackpots;
        public BitmapTextNode _bet_to_qualify_for_the_MINOR_jackpot;

        /// <summary>
        /// The subscriptions here dereference node fields that InitializeComponents assigns, so
        /// those fields must be set before this body runs.
        /// </summary>
        public SagaJackpotPanel(ContainerNode rootNode, IHierarchicContentManager contentManager, ITouchHookBuilder touchHookBuilder) : base(rootNode, contentManager)
        {
            _touchHookBuilder = touchHookBuilder;

            // Only one of OnMinimize or OnMaximize is attached at a time; the constructor starts
            // in the maximized state, so the minimize button is live first.
            _btnPanel.Clicked += OnMinimize;

            // Single-shot, so once it elapses the tooltip stays hidden until a Show method
            // restarts it.
            _tooltipTimer = new GameTimer(5000, GameTimer.TimerMode.Singleshot);
            _tooltipTimer.Elapsed += TooltipTimerOnElapsed;
            
            // The three invisible widgets over the lock icons forward raw touch events, each
            // tagged with its tier, to OnJackpotClicked.
            _fakeBtnLockMinor.TouchEvent += (node, e) => OnJackpotClicked(e, SagaJackpotMiniGameType.Minor);
            _fakeBtnLockMajor.TouchEvent += (node, e) => OnJackpotClicked(e, SagaJackpotMiniGameType.Major);
            _fakeBtnLockGrand.TouchEvent += (node, e) => OnJackpotClicked(e, SagaJackpotMiniGameType.Grand);
        }

        /// <summary>
        /// Raises JackpotLockClicked only on a touch-up, so a press and release makes one click.
        /// Every touch event, up or not, is accepted, so none of them pass to nodes underneath.
        /// </summary>
        private void OnJackpotClicked(AbstractTouchEvent e, SagaJackpotMiniGameType type)
        {
            if (e is UpEvent)
                JackpotLockClicked(type);
            
            e.Accept();
        }

        /// <summary>
        /// Stopping first keeps the timer from firing again; then the general bet tooltip and all
        /// three lock tooltips go back to their default state.
        /// </summary>
        private void TooltipTimerOnElapsed()
        {
            _tooltipTimer.Stop();
            TooltipBet_Default();
            HideLocksTooltips();
        }

        /// <summary>
        /// Detaching itself before attaching OnMaximize stops a second tap on the panel button from
        /// running the fade-out again. The panel fades out, the small jackpot button fades in, and
        /// the sounds node gets its fade-out event.
        /// </summary>
        private void OnMinimize()
        {
            _btnPanel.Clicked -= OnMinimize;
            PanelJackpot_ShowFadeOutPanel();
            ShowBtn_ShowFadeInBtn();
            
            _btnBigbtnJackpot.Clicked += OnMaximize;
            Sounds_FadeOutPanel();
            _isMinimized = true;
        }

        /// <summary>
        /// Mirror of OnMinimize. Tooltips are hidden first so none show on the panel as it fades
        /// back in, then the handlers swap back, so the next panel-button click minimizes again.
        /// </summary>
        private void OnMaximize()
        {
            HideAllTooltips();
            _btnBigbtnJackpot.Clicked -= OnMaximize;
            PanelJackpot_ShowFadeInPanel();
            ShowBtn_ShowFadeOutBtn();
            _btnPanel.Clicked += OnMinimize;
            Sounds_FadeInPanel();
            _isMinimized = false;
        }

        /// <summary>
        /// Stop before Start resets the countdown, so every call gives the tooltip a full 5000 ms
        /// from now, not from when it first opened.
        /// </summary>
        private void RestartHideTooltipTimer()
        {
            _tooltipTimer.Stop();
            _tooltipTimer.Start();
        }

        /// <summary>
        /// Posts only the panel fade-in event; it does not change _isMinimized or which click
        /// handler is attached.
        /// </summary>
        public void ShowPanelFadeIn()
        {
            PanelJackpot_ShowFadeInPanel();
        }

        /// <summary>
        /// Like ShowPanelFadeIn, but shows the panel with no animation; minimize state and handlers
        /// are untouched.
        /// </summary>
        public void ShowPanelStatic()
        {
            PanelJackpot_ShowStaticPanel();
        }

        /// <summary>
        /// Hides only the button node; OnMinimize stays subscribed and can fire again once the
        /// button is shown.
        /// </summary>
        public void SetMinimizeButtonVisibility(bool isVisible) => 
            _btnPanel.Hidden = !isVisible;

        /// <summary>
        /// Returns the animation task so a caller can await the end of the winner sequence. When
        /// minimized it returns a completed task and leaves the name text unchanged. Index 0 is
        /// Minor, 1 Major, 2 Grand; any other index does nothing and completes at once.
        /// </summary>
        public Task ShowWinner(string winnerName, int index, bool isLocked)
        {
            if (_isMinimized) return Task.CompletedTask;
            
            switch (index)
            {
                // Minor always posts the plain winner event and ignores isLocked; only Major and
                // Grand can play the locked-winner variant.
                case 0:
                    _txtNameMinor.TextRenderer.Text = winnerName;
                    return _winnerAnimationMinor.PostStateMachineEventAsync(WinnerStateName);
                case 1:
                    _txtNameMajor.TextRenderer.Text = winnerName;
                    return _winnerAnimationMajor.PostStateMachineEventAsync(isLocked ? WinnerLockStateName : WinnerStateName);
                case 2:
                    _txtNameGrand.TextRenderer.Text = winnerName;
                    return _winnerAnimationGrand.PostStateMachineEventAsync(isLocked ? WinnerLockStateName : WinnerStateName);
                default:
                    return Task.CompletedTask;
            }
        }

        /// <summary>
        /// Same index mapping as ShowWinner (0 Minor, 1 Major, 2 Grand); any other index is
        /// silently ignored. These amount nodes are written through TextLineRenderer, not
        /// TextRenderer.
        /// </summary>
        public void SetJackpotValue(string amountText, int index)
        {
            switch (index)
            {
                case 0:
                    _amountTxtMinor.TextLineRenderer.Text = amountText;
                    break;
                case 1:
                    _amountTxtMajor.TextLineRenderer.Text = amountText;
                    break;
                case 2:
                    _amountTxtGrand.TextLineRenderer.Text = amountText;
                    break;
            }
        }
        
        /// <summary>
        /// Hiding before showing resets the bet state machine, so a repeat call replays the
        /// animation instead of leaving it in its shown state.
        /// </summary>
        public void ShowMinorBetIncreaseAnimation()
        {
            BetAnimationMinor_HideBet();
            BetAnimationMinor_ShowBet();
        }
        
        public void ShowMajorBetIncreaseAnimation()
        {
            BetAnimationMajor_HideBet();
            BetAnimationMajor_ShowBet();
        }
        
        public void ShowGrandBetIncreaseAnimation()
        {
            BetAnimationGrand_HideBet();
            BetAnimationGrand_ShowBet();

        }

        /// <summary>
        /// Lock and unlock methods post lockOff or lockOn to the matching tier's lock node; they do
        /// not change tooltips or the touch hook.
        /// </summary>
        public void UnLockGrandJackpot() =>
            LockGrand_LockOff();

        public void UnlockMajorJackpot() =>
            LockMajor_LockOff();

        public void UnlockMinorJackpot() =>
            LockMinor_LockOff();

        public void LockGrandJackpot() =>
            LockGrand_LockOn();

        public void LockMajorJackpot() =>
            LockMajor_LockOn();

        public void LockMinorJackpot() =>
            LockMinor_LockOn();

        /// <summary>
        /// Shared reset for the three general tooltip messages: closes the lock tooltips, hides
        /// every message line, and restarts the hide timer. Each caller then unhides the one line
        /// it needs.
        /// </summary>
        private void HideGeneralTooltipTexts()
        {
            HideLocksTooltips();
            _bet_to_qualify_for_the_MINOR_jackpot.Hidden = true;
            _bet_to_play_all_jackpots.Hidden = true;
            _bet_higher_to_increase_your_chance_to_win_a_jackpot.Hidden = true;
            RestartHideTooltipTimer();
        }

        /// <summary>
        /// Writes the bet with thousands separators into the qualify line, then opens the bet
        /// tooltip; the timer was already restarted by HideGeneralTooltipTexts.
        /// </summary>
        public void ShowGeneralTooltipBetToQualify(double bet)
        {
            HideGeneralTooltipTexts();
            _bet_to_qualify_for_the_MINOR_jackpot.Hidden = false;
            _bet_to_qualify_for_the_MINOR_jackpot.TextRenderer.Text = bet.ToCommaSeparatedString();
            TooltipBet_ShowTooltipBet();
        }

        /// <summary>
        /// Same flow as ShowGeneralTooltipBetToQualify for the play-all line; the extra timer
        /// restart just resets the 5000 ms countdown again.
        /// </summary>
        public void ShowGeneralTooltipBetToPlayAllJackpots(double bet)
        {
            HideGeneralTooltipTexts();
            _bet_to_play_all_jackpots.Hidden = false;
            _bet_to_play_all_jackpots.TextRenderer.Text = bet.ToCommaSeparatedString();
            TooltipBet_ShowTooltipBet();
            RestartHideTooltipTimer();
        }

        /// <summary>
        /// Shows the fixed-text line only; no bet value is written, so the text from the scene is
        /// used as is.
        /// </summary>
        public void ShowGeneralTooltipBetToIncreaseChance()
        {
            HideGeneralTooltipTexts();
            _bet_higher_to_increase_your_chance_to_win_a_jackpot.Hidden = false;
            TooltipBet_ShowTooltipBet();
            RestartHideTooltipTimer();
        }

        /// <summary>
        /// Closes every tooltip first so at most one tier's lock tooltip is open. For an unlisted
        /// type, no tooltip opens, but the timer and the touch hook are still set up.
        /// </summary>
        public void ShowLockedTooltip(double bet, SagaJackpotMiniGameType type)
        {
            HideAllTooltips();
            var textBet = bet.ToCommaSeparatedString();

            switch (type)
            {
                case SagaJackpotMiniGameType.Minor:
                    _txtTooltipMinor.TextRenderer.Text = textBet;
                    TooltipMinor_MinorTooltip();
                    break;
                case SagaJackpotMiniGameType.Major:
                    _txtTooltipMajor.TextRenderer.Text = textBet;
                    TooltipMajor_MajorTooltip();
                    break;
                case SagaJackpotMiniGameType.Grand:
                    _txtTooltipGrand.TextRenderer.Text = textBet;
                    TooltipGrand_GrandTooltip();
                    break;
            }

            // Restarting the timer and creating the touch hook after opening means the tooltip
            // closes either after 5000 ms or on a touch outside the panel, whichever comes first.
            RestartHideTooltipTimer();
            CreateTouchHook();
        }

        /// <summary>
        /// Resets the lock tooltips and the general bet tooltip, but leaves the timer and the touch
        /// hook as they are.
        /// </summary>
        public void HideAllTooltips()
        {
            HideLocksTooltips();
            TooltipBet_Default();
        }

        private void HideLocksTooltips()
        {
            TooltipMinor_Default();
            TooltipMajor_Default();
            TooltipGrand_Default();
        }

        /// <summary>
        /// Removes any earlier hook before building a new one, so repeated lock taps do not pile up
        /// hooks. Touches on the minimize button are ignored, and the three lock widgets plus the
        /// jackpot button are added as cumulative objects. Canceled is handled by
        /// OnOutOfPanelClicked.
        /// </summary>
        private void CreateTouchHook()
        {
            ClearTouchHook();
            _touchHook = _touchHookBuilder.Build("SagaJackpotPanel");
            _touchHook.AddIgnoredObjects(_btnPanel);
            _touchHook.AddCumulative(_fakeBtnLockMinor, _fakeBtnLockMajor, _fakeBtnLockGrand, _btnJackpot);
            _touchHook.Canceled += OnOutOfPanelClicked;
        }

        /// <summary>
        /// The hook goes first so the closing touch cannot fire the handler again. Stopping the
        /// timer keeps a later elapse from resetting tooltips that are already hidden.
        /// </summary>
        private void OnOutOfPanelClicked()
        {
            ClearTouchHook();
            _tooltipTimer.Stop();
            HideAllTooltips();
        }

        /// <summary>
        /// Unsubscribes before removing, so the removed hook cannot call back into this panel. The
        /// field keeps pointing at the removed hook until CreateTouchHook replaces it.
        /// </summary>
        private void ClearTouchHook()
        {
            if (_touchHook != null)
            {
                _touchHook.Canceled -= OnOutOfPanelClicked;
                _touchHook.Remove();
            }
        }
        
        /// <summary>
        /// Disposing is raised before any teardown, so listeners still see a working panel.
        /// Removing both click handlers is fine even though only one is attached, since removing a
        /// handler that is not subscribed does nothing.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                Disposing();
                _btnPanel.Clicked -= OnMinimize;
                _btnBigbtnJackpot.Clicked -= OnMaximize;
                // The null check lets Dispose run more than once without touching a timer it
                // already cleared.
                if (_tooltipTimer != null)
                {
                    _tooltipTimer.Stop();
                    _tooltipTimer.Elapsed -= TooltipTimerOnElapsed;
                    _tooltipTimer = null;
                }
                ClearTouchHook();
            }

            base.Dispose(disposing);
        }
        
        /// <summary>
        /// From here on, each wrapper posts one fixed event name to one node's state machine. The
        /// strings must match the event names in the scene file exactly, case included.
        /// </summary>
        public  void ShowBtn_Default()
        {
            _showBtn.PostStateMachineEvent("default");
        }
        
        public  void ShowBtn_StaticBtn()
        {
            _showBtn.PostStateMachineEvent("staticBtn");
        }
        
        public  void ShowBtn_ShowFadeOutBtn()
        {
            _showBtn.PostStateMachineEvent("ShowFadeOutBtn");
        }
        
        public  void ShowBtn_ShowFadeInBtn()
        {
            _showBtn.PostStateMachineEvent("ShowFadeInBtn");
        }
        
        
        /// <summary>
        /// Posts the up event to the button state machine directly, with no touch input involved.
        /// </summary>
        public  void BtnJackpot_Up()
        {
            _btnJackpot.PostStateMachineEvent("up");
        }
        
        public  void BtnBigbtnJackpot_Up()
        {
            _btnBigbtnJackpot.PostStateMachineEvent("up");
        }
        
        public  void PanelJackpot_HidePanel()
        {
            _panelJackpot.PostStateMachineEvent("hidePanel");
        }
        
        public  void PanelJackpot_ShowStaticPanel()
        {
            _panelJackpot.PostStateMachineEvent("showStaticPanel");
        }
        
        public  void PanelJackpot_ShowFadeInPanel()
        {
            _panelJackpot.PostStateMachineEvent("showFadeInPanel");
        }
        
        public  void PanelJackpot_ShowFadeOutPanel()
        {
            _panelJackpot.PostStateMachineEvent("ShowFadeOutPanel");
        }
        
        public  void BtnPanel_Up()
        {
            _btnPanel.PostStateMachineEvent("up");
        }
        
        /// <summary>
        /// Default returns the general bet tooltip to its hidden state; TimerOnElapsed,
        /// HideAllTooltips and the Show methods go through these two wrappers.
        /// </summary>
        public  void TooltipBet_Default()
        {
            _tooltipBet.PostStateMachineEvent("default");
        }
        
        public  void TooltipBet_ShowTooltipBet()
        {
            _tooltipBet.PostStateMachineEvent("showTooltipBet");
        }
        
        /// <summary>
        /// Per-tier wrappers for the Minor node group; the Major and Grand groups below follow the
        /// same pattern with their own event names.
        /// </summary>
        public  void BaseMinor_StaticBaseMinor()
        {
            _baseMinor.PostStateMachineEvent("staticBaseMinor");
        }
        
        public  void BaseMinor_AnimBaseMinor()
        {
            _baseMinor.PostStateMachineEvent("animBaseMinor");
        }
        
        public  void AmountMinor_Static()
        {
            _amountMinor.PostStateMachineEvent("static");
        }
        
        public  void AmountMinor_BetAnim()
        {
            _amountMinor.PostStateMachineEvent("betAnim");
        }
        
        /// <summary>
        /// Used in pairs by ShowMinorBetIncreaseAnimation; calling ShowBet alone may not replay the
        /// animation if the node is already in that state.
        /// </summary>
        public  void BetAnimationMinor_HideBet()
        {
            _betAnimationMinor.PostStateMachineEvent("HideBet");
        }
        
        public  void BetAnimationMinor_ShowBet()
        {
            _betAnimationMinor.PostStateMachineEvent("ShowBet");
        }
        
        public  void WinnerAnimationMinor_Default()
        {
            _winnerAnimationMinor.PostStateMachineEvent("default");
        }
        
        /// <summary>
        /// Posts the same event as ShowWinner's Minor branch, but returns nothing to wait on.
        /// </summary>
        public  void WinnerAnimationMinor_Winner()
        {
            _winnerAnimationMinor.PostStateMachineEvent(WinnerStateName);
        }
        
        public  void LockMinor_Default()
        {
            _lockMinor.PostStateMachineEvent("default");
        }
        
        public  void LockMinor_LockOn()
        {
            _lockMinor.PostStateMachineEvent("lockOn");
        }
        
        public  void LockMinor_LockOff()
        {
            _lockMinor.PostStateMachineEvent("lockOff");
        }
        
        /// <summary>
        /// TooltipMinor_Default is called by HideLocksTooltips; TooltipMinor_MinorTooltip by
        /// ShowLockedTooltip after the bet text is set.
        /// </summary>
        public  void TooltipMinor_Default()
        {
            _tooltipMinor.PostStateMachineEvent("default");
        }
        
        public  void TooltipMinor_MinorTooltip()
        {
            _tooltipMinor.PostStateMachineEvent("MinorTooltip");
        }
        
        public  void BaseMajor_StaticBaseMajor()
        {
            _baseMajor.PostStateMachineEvent("staticBaseMajor");
        }
        
        public  void BaseMajor_AnimBaseMajor()
        {
            _baseMajor.PostStateMachineEvent("animBaseMajor");
        }
        
        public  void AmountMajor_Static()
        {
            _amountMajor.PostStateMachineEvent("static");
        }
        
        public  void AmountMajor_BetAnim()
        {
            _amountMajor.PostStateMachineEvent("betAnim");
        }
        
        public  void BetAnimationMajor_HideBet()
        {
            _betAnimationMajor.PostStateMachineEvent("HideBet");
        }
        
        public  void BetAnimationMajor_ShowBet()
        {
            _betAnimationMajor.PostStateMachineEvent("ShowBet");
        }
        
        public  void WinnerAnimationMajor_Default()
        {
            _winnerAnimationMajor.PostStateMachineEvent("default");
        }
        
        public  void WinnerAnimationMajor_Winner()
        {
            _winnerAnimationMajor.PostStateMachineEvent(WinnerStateName);
        }
        
        /// <summary>
        /// Locked-winner variant, also picked by ShowWinner when isLocked is true for index 1.
        /// </summary>
        public  void WinnerAnimationMajor_WinnerLock()
        {
            _winnerAnimationMajor.PostStateMachineEvent(WinnerLockStateName);
        }
        
        public  void LockMajor_Default()
        {
            _lockMajor.PostStateMachineEvent("default");
        }
        
        public  void LockMajor_LockOn()
        {
            _lockMajor.PostStateMachineEvent("lockOn");
        }
        
        public  void LockMajor_LockOff()
        {
            _lockMajor.PostStateMachineEvent("lockOff");
        }
        
        public  void TooltipMajor_Default()
        {
            _tooltipMajor.PostStateMachineEvent("default");
        }
        
        public  void TooltipMajor_MajorTooltip()
        {
            _tooltipMajor.PostStateMachineEvent("MajorTooltip");
        }
        
        /// <summary>
        /// Grand-tier wrappers, the same structure as the Minor and Major groups above.
        /// </summary>
        public  void BaseGrand_StaticBaseGrand()
        {
            _baseGrand.PostStateMachineEvent("staticBaseGrand");
        }
        
        public  void BaseGrand_AnimBaseGrand()
        {
            _baseGrand.PostStateMachineEvent("animBaseGrand");
        }
        
        public  void AmountGrand_Static()
        {
            _amountGrand.PostStateMachineEvent("static");
        }
        
        public  void AmountGrand_BetAnim()
        {
            _amountGrand.PostStateMachineEvent("betAnim");
        }
        
        public  void BetAnimationGrand_HideBet()
        {
            _betAnimationGrand.PostStateMachineEvent("HideBet");
        }
        
        public  void BetAnimationGrand_ShowBet()
        {
            _betAnimationGrand.PostStateMachineEvent("ShowBet");
        }
        
        public  void WinnerAnimationGrand_Default()
        {
            _winnerAnimationGrand.PostStateMachineEvent("default");
        }
        
        public  void WinnerAnimationGrand_Winner()
        {
            _winnerAnimationGrand.PostStateMachineEvent(WinnerStateName);
        }
        
        /// <summary>
        /// Locked-winner variant, also picked by ShowWinner when isLocked is true for index 2.
        /// </summary>
        public  void WinnerAnimationGrand_WinnerLock()
        {
            _winnerAnimationGrand.PostStateMachineEvent(WinnerLockStateName);
        }
        
        public  void LockGrand_Default()
        {
            _lockGrand.PostStateMachineEvent("default");
        }
        
        public  void LockGrand_LockOn()
        {
            _lockGrand.PostStateMachineEvent("lockOn");
        }
        
        public  void LockGrand_LockOff()
        {
            _lockGrand.PostStateMachineEvent("lockOff");
        }
        
        public  void TooltipGrand_Default()
        {
            _tooltipGrand.PostStateMachineEvent("default");
        }
        
        public  void TooltipGrand_GrandTooltip()
        {
            _tooltipGrand.PostStateMachineEvent("GrandTooltip");
        }
        
        /// <summary>
        /// The sounds node gets fade events from OnMinimize and OnMaximize, so audio follows the
        /// panel's visibility.
        /// </summary>
        public  void Sounds_Off()
        {
            _sounds.PostStateMachineEvent("off");
        }
        
        public  void Sounds_FadeInPanel()
        {
            _sounds.PostStateMachineEvent("fadeInPanel");
        }
        
        public  void Sounds_FadeOutPanel()
        {
            _sounds.PostStateMachineEvent("fadeOutPanel");
        }
        
        /// <summary>
        /// Lookups run top-down: the root nodes come first, then children searched under their
        /// parents, so each parent field must be assigned before its children are found.
        /// base.InitializeComponents runs only after every field is set.
        /// </summary>
        protected override void InitializeComponents()
        {
            _showBtn = _sceneObject.FindById<ControlNode>(@"showBtn");
            _panelJackpot = _sceneObject.FindById<ControlNode>(@"panelJackpot");
            _sounds = _sceneObject.FindById<ControlNode>(@"sounds");
            _btnJackpot = _showBtn.FindById<ButtonNode>(@"btnJackpot");
            _btnBig = _showBtn.FindById<ContainerNode>(@"btnBig");
            _btnPanel = _panelJackpot.FindById<ButtonNode>(@"btnPanel");
            _tooltipBet = _panelJackpot.FindById<ControlNode>(@"tooltipBet");
            _baseMinor = _panelJackpot.FindById<ControlNode>(@"baseMinor");
            _amountMinor = _panelJackpot.FindById<ControlNode>(@"amountMinor");
            _betAnimationMinor = _panelJackpot.FindById<ControlNode>(@"BetAnimationMinor");
            _txtMinor = _panelJackpot.FindById<BitmapTextNode>(@"txtMinor");
            _winnerAnimationMinor = _panelJackpot.FindById<ControlNode>(@"winnerAnimationMinor");
            _lockMinor = _panelJackpot.FindById<ControlNode>(@"lockMinor");
            _tooltipMinor = _panelJackpot.FindById<ControlNode>(@"tooltipMinor");
            _fakeBtnLockMinor = _panelJackpot.FindById<WidgetNode>(@"fakeBtnLockMinor");
            _baseMajor = _panelJackpot.FindById<ControlNode>(@"baseMajor");
            _amountMajor = _panelJackpot.FindById<ControlNode>(@"amountMajor");
            _betAnimationMajor = _panelJackpot.FindById<ControlNode>(@"BetAnimationMajor");
            _txtMajor = _panelJackpot.FindById<BitmapTextNode>(@"txtMajor");
            _winnerAnimationMajor = _panelJackpot.FindById<ControlNode>(@"winnerAnimationMajor");
            _lockMajor = _panelJackpot.FindById<ControlNode>(@"lockMajor");
            _tooltipMajor = _panelJackpot.FindById<ControlNode>(@"tooltipMajor");
            _fakeBtnLockMajor = _panelJackpot.FindById<WidgetNode>(@"fakeBtnLockMajor");
            _baseGrand = _panelJackpot.FindById<ControlNode>(@"baseGrand");
            _amountGrand = _panelJackpot.FindById<ControlNode>(@"amountGrand");
            _betAnimationGrand = _panelJackpot.FindById<ControlNode>(@"BetAnimationGrand");
            _txtGrand = _panelJackpot.FindById<BitmapTextNode>(@"txtGrand");
            _winnerAnimationGrand = _panelJackpot.FindById<ControlNode>(@"winnerAnimationGrand");
            _lockGrand = _panelJackpot.FindById<ControlNode>(@"lockGrand");
            _tooltipGrand = _panelJackpot.FindById<ControlNode>(@"tooltipGrand");
            _fakeBtnLockGrand = _panelJackpot.FindById<WidgetNode>(@"fakeBtnLockGrand");
            // Shares the id btnJackpot with _btnJackpot; the two are told apart only by the parent
            // node searched.
            _btnBigbtnJackpot = _btnBig.FindById<ButtonNode>(@"btnJackpot");
            // _texts must be found before the three message lines below, which are searched under
            // it.
            _texts = _tooltipBet.FindById<ContainerNode>(@"texts");
            _txtTooltip = _tooltipBet.FindById<BitmapTextNode>(@"txtTooltip");
            _amountTxtMinor = _amountMinor.FindById<BitmapTextNode>(@"amountTxtMinor");
            _txtNameMinor = _winnerAnimationMinor.FindById<BitmapTextNode>(@"txtNameMinor");
            _txtWinnerMinor = _winnerAnimationMinor.FindById<BitmapTextNode>(@"txtWinnerMinor");
            _minorDim = _lockMinor.FindById<BitmapTextNode>(@"minorDim");
            _titleMinor = _tooltipMinor.FindById<LayeredBitmap2TextNode>(@"TitleMinor");
            _txtTooltipMinor = _tooltipMinor.FindById<MultilineBitmapTextNode>(@"txtTooltipMinor");
            _amountTxtMajor = _amountMajor.FindById<BitmapTextNode>(@"amountTxtMajor");
            _txtNameMajor = _winnerAnimationMajor.FindById<BitmapTextNode>(@"txtNameMajor");
            _txtWinnerMajor = _winnerAnimationMajor.FindById<BitmapTextNode>(@"txtWinnerMajor");
            _majorDim = _lockMajor.FindById<BitmapTextNode>(@"majorDim");
            _titleMajor = _tooltipMajor.FindById<LayeredBitmap2TextNode>(@"TitleMajor");
            _txtTooltipMajor = _tooltipMajor.FindById<MultilineBitmapTextNode>(@"txtTooltipMajor");
            _amountTxtGrand = _amountGrand.FindById<BitmapTextNode>(@"amountTxtGrand");
            _txtNameGrand = _winnerAnimationGrand.FindById<BitmapTextNode>(@"txtNameGrand");
            _txtWinnerGrand = _winnerAnimationGrand.FindById<BitmapTextNode>(@"txtWinnerGrand");
            _grandDim = _lockGrand.FindById<BitmapTextNode>(@"grandDim");
            _titleGrand = _tooltipGrand.FindById<LayeredBitmap2TextNode>(@"TitleGrand");
            _txtTooltipGrand = _tooltipGrand.FindById<MultilineBitmapTextNode>(@"txtTooltipGrand");
            _bet_higher_to_increase_your_chance_to_win_a_jackpot = _texts.FindById<BitmapTextNode>(@"bet_higher_to_increase_your_chance_to_win_a_jackpot");
            _bet_to_play_all_jackpots = _texts.FindById<BitmapTextNode>(@"bet_to_play_all_jackpots");
            _bet_to_qualify_for_the_MINOR_jackpot = _texts.FindById<BitmapTextNode>(@"bet_to_qualify_for_the_MINOR_jackpot");
            base.InitializeComponents();
        }
        
        /// <summary>
        /// These properties expose the displayed text of each general tooltip line, read back
        /// through GetVisualText, including any bet value written into the line.
        /// </summary>
        public string BetHigherToIncreaseYourChanceToWinAJackpotText
        {
            get { return _bet_higher_to_increase_your_chance_to_win_a_jackpot.GetVisualText(); }
        }
        
        public string BetToPlayAllJackpotsText
        {
            get { return _bet_to_play_all_jackpots.GetVisualText(); }
        }
        
        public string BetToQualifyForTheMINORJackpotText
        {
            get { return _bet_to_qualify_for_the_MINOR_jackpot.GetVisualText(); }
        }
    }
}
