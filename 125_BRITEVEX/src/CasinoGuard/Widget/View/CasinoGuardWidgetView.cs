/*
 * Drives an animated widget built from a scene: a button holding a tooltip, a honey pot progress
 * bar, chains, a small pot with counters, a raid timer and a bear. Presenters call the interface
 * methods, and these either write texts into nodes or post named events to the nodes' state
 * machines. Notification ids are turned into focus requests whose content plays tooltips one after
 * another. Two flags link LockProgress and UnlockProgress to whether the minimum-bet tooltip may
 * be shown. Node fields must be resolved by InitializeComponents before the constructor body reads
 * them, and Dispose unhooks handlers before it raises Disposing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using ContentSystem.Scenes;
using Monosyne;
using Monosyne.Actions.Interval;
using Monosyne.Content;
using Monosyne.Ext;
using Monosyne.Ext.Utils;
using Monosyne.Renderers;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Monosyne.Tools;
using SF.Common.UI;
using BRITEVEX.CasinoGuard.Timer.View.Interface;
using BRITEVEX.CasinoGuard.Utils;
using BRITEVEX.CasinoGuard.Widget.Model;
using BRITEVEX.CasinoGuard.Widget.Presenter.Interface;
using BRITEVEX.GameSettings;
using BRITEVEX.Localization.API;
using BRITEVEX.Localization.API.PluralText;
using BRITEVEX.Scene.V3.PresenterTemplates;
using BRITEVEX.Scene.V3.TemplateApi;
using BRITEVEX.Segmentation.API;
using BRITEVEX.Widgets.API;

namespace BRITEVEX.CasinoGuard.Widget.View
{
    /// <summary>
    /// One view object serves five presenter-facing interfaces, and all of them act on the same
    /// node tree. Every visual change goes through either a text renderer or a state machine event
    /// on a node found by id.
    /// </summary>
    [SceneResource("CasinoGuard/Widget/sceneGuardWidget@.object", ScreenConstructor.NodeAndContentManager, SceneVersion.V3)]
    public class CasinoGuardWidgetView : WidgetViewBase<CasinoGuardWidgetModel>, ICasinoGuardWidgetView, ICasinoGuardProgressView,
        ICasinoGuardWidgetNotificationView, ICasinoGuardRaidAlertTimerView, ICasinoGuardBoosterView
    {
        /// <summary>
        /// Id pattern of the plural text nodes under the small pot's texts container. Filling {0}
        /// with zero, one, two, few, many or other gives the ids of the six nodes looked up in
        /// InitializeComponents.
        /// </summary>
        private const string BoosterSpinCount = "txtBoosterSpins_numSpins_{0}";

        /// <summary>
        /// Resolver prepared from the art in the constructor; SetBoosterSpinCount asks it for a
        /// format string per count.
        /// </summary>
        private readonly IPluralTextResolver _textResolver;

        /// <summary>
        /// Text the timer node holds in the art, saved before SetAlertTimerText first overwrites
        /// it, so each later update formats from the art's template rather than from the last shown
        /// time.
        /// </summary>
        private readonly string _timerTextTemplate;

        /// <summary>
        /// Maps notification ids to tooltip texts. The texts are read from the hidden art nodes
        /// once, in the constructor, so later changes to those nodes do not reach this table.
        /// </summary>
        private readonly Dictionary<string, string> _tooltipTexts;

        /// <summary>
        /// Plays tooltip texts on the tooltip node and its text node; ShowManyNotificationsTask
        /// awaits it for each notification.
        /// </summary>
        private readonly CasinoGuardTooltipWrapper _tooltipWrapper;

        private readonly CasinoGuardBearWrapper _bearWrapper;

        /// <summary>
        /// Enter action of the chains' "unlock" state, kept so Dispose can remove the Done handler
        /// added in SetupProgressAutoSwitchToDefault; it stays null if the state or its action is
        /// missing.
        /// </summary>
        private AbstractIntervalAction _unlockChainsAction;

        /// <summary>
        /// Guards LockProgress and UnlockProgress so that repeated calls with no change do not
        /// replay the chain animation or reset the bet flag.
        /// </summary>
        private bool _progressLocked;

        /// <summary>
        /// True while progress is locked and the minimum-bet tooltip has not been played yet.
        /// LockProgress sets it, while UnlockProgress and the playing of that tooltip clear it.
        /// </summary>
        private bool _shouldShowBetNotification;
        #region Movie clips

        /// <summary>
        /// The public node fields below are assigned in InitializeComponents from node ids of the
        /// same name, without the underscore.
        /// </summary>
        public ButtonNode _btnGuardWidget;

        public ControlNode _tooltip;

        public ControlNode _honeyPot;

        public ControlNode _chains;

        public ControlNode _typeSmallPot;

        public ControlNode _timer;

        public ControlNode _bearEmotion;

        public MultilineBitmapTextNode _txtNotification;

        public ProgressBarNode _progress;

        public ControlNode _txtPercentage;

        public BitmapTextNode _txtWoo;

        public ControlNode _honey_drip;

        public ControlNode _smallPot;

        public BitmapTextNode _txtBoosterSpins;

        public BitmapTextNode _txtTimer;

        public ControlNode _sleeping;

        public ControlNode _yawning;

        public ControlNode _stressful;

        public ControlNode _rising;

        public ControlNode _looking;

        public ControlNode _punching;

        /// <summary>
        /// Two containers in the scene share the id "texts"; this one is found under the tooltip
        /// and the next one under the small pot type node, so the parent chosen for the search
        /// decides which one is found.
        /// </summary>
        public ContainerNode _tooltiptexts;

        public ContainerNode _typeSmallPottexts;

        public MultilineBitmapTextNode _txtNotification_ActiveBooster;

        public MultilineBitmapTextNode _txtNotification_MentionBooster;

        public MultilineBitmapTextNode _txtNotification_EarnPots;

        public MultilineBitmapTextNode _txtNotification_StolePrizes;

        public MultilineBitmapTextNode _txtNotification_UsedPot;

        public MultilineBitmapTextNode _txtNotification_HasNoPot;

        public MultilineBitmapTextNode _txtNotification_HasPot;

        public MultilineBitmapTextNode _txtNotification_CollectPot;

        public MultilineBitmapTextNode _txtNotification_FirstSpin;

        public MultilineBitmapTextNode _txtNotification_ViewStash;

        public MultilineBitmapTextNode _txtNotification_MinBet;

        public ControlNode _backHoney;

        public ControlNode _bubblesSurface;

        public ControlNode _boosterBubbles;

        public ControlNode _glowAnim;

        public RenderTargetNode _rt_Honey;

        public MultilineBitmapTextNode _txtHoneyAmount;

        public ControlNode _potsCounterColor;

        public ControlNode _starsMiniPot;

        public BitmapTextNode _txtBoosterSpins_numSpins_zero;

        public BitmapTextNode _txtBoosterSpins_numSpins_one;

        public BitmapTextNode _txtBoosterSpins_numSpins_two;

        public BitmapTextNode _txtBoosterSpins_numSpins_many;

        public BitmapTextNode _txtBoosterSpins_numSpins_few;

        public BitmapTextNode _txtBoosterSpins_numSpins_other;

        public ControlNode _maskHoney;

        public BitmapTextNode _txtPotsCounter;

        #endregion

        /// <summary>
        /// All three events start with an empty handler, so they can be raised without a null check
        /// even when nobody subscribed.
        /// </summary>
        public event Action Disposing = () => {}; 

        public event Action WidgetViewClicked= () => {}; 

        public event Action WidgetReady= () => {}; 

        public CasinoGuardWidgetView(ContainerNode node, IHierarchicContentManager contentManager, IPluralTextResolver textResolver)
            : base(node, contentManager)
        {
            // The body uses node fields such as _btnGuardWidget, _chains and _txtTimer, so these
            // must already be resolved when it runs.
            SubscribeWidgetClick();
            // The Done handler is attached before the unlock event is posted on the next line, so
            // the starting unlock animation can also end by switching the chains to their default
            // state.
            SetupProgressAutoSwitchToDefault();
            Chains_Unlock();
            // Must run before any SetAlertTimerText call, because that call replaces this text.
            _timerTextTemplate = _txtTimer.TextRenderer.Text;

            // The collection initializer throws if two entries share a key, so a new notification
            // id must not repeat an existing one. Ids missing from this table are skipped without
            // a tooltip when they are played.
            _tooltipTexts = new Dictionary<string, string>
            {
                { "casino-guard.intro", TxtNotificationViewStashText },
                { "casino-guard.first-spin", TxtNotificationFirstSpinText },
                { "casino-guard.alert", TxtNotificationHasPotText },
                { "casino-guard.alert-no-pot", TxtNotificationHasNoPotText },
                { "casino-guard.failed-raid", TxtNotificationUsedPotText },
                { "casino-guard.full-raid", TxtNotificationStolePrizesText },
                { "casino-guard.collect-pot", TxtNotificationCollectPotText },
                { "casino-guard.collect-three-pots", TxtNotificationEarnPotsText },
                { MinBetNotificationId, TxtNotificationMinBetText },
            };
            _tooltipWrapper = new CasinoGuardTooltipWrapper(_tooltip, _txtNotification);
            _bearWrapper = new CasinoGuardBearWrapper(_bearEmotion);

            // The pattern matches the ids of the six plural nodes inside _typeSmallPottexts, which
            // is why this container and not the tooltip's one is passed.
            _textResolver = textResolver.InitFromArt(_typeSmallPottexts, BoosterSpinCount);
        }

        /// <summary>
        /// Same id is used as the dictionary key above, by the filter in ShowManyNotifications and
        /// by the check in ShowManyNotificationsTask, so all three stay in step.
        /// </summary>
        public string MinBetNotificationId => "MinBetNotification";

        #region ICasinoGuardProgressView

        /// <summary>
        /// Writes the count as plain digits and picks the counter colour. Any count above zero
        /// posts the active colour, and zero or a negative count posts the inactive one, e.g. 3
        /// shows "3" in the active colour.
        /// </summary>
        public void SetJarsCount(int jarsCount)
        {
            _txtPotsCounter.TextLineRenderer.Text = jarsCount.ToString();
            if (jarsCount > 0)
            {
                PotsCounterColor_ActiveText();
            }
            else
            {
                PotsCounterColor_NoActiveText();
            }
        }

        /// <summary>
        /// Only the first call after an unlock plays the lock animation and arms the minimum-bet
        /// tooltip; further calls while locked change nothing.
        /// </summary>
        public void LockProgress()
        {
            if (!_progressLocked)
            {
                Chains_Lock();
                _progressLocked = true;
                _shouldShowBetNotification = true;
            }
        }

        /// <summary>
        /// Only acts when locked, so the unlock animation is not posted again while already
        /// unlocked. It also disarms the minimum-bet tooltip, so a pending request for it is
        /// filtered out by later calls.
        /// </summary>
        public void UnlockProgress()
        {
            if (_progressLocked)
            {
                Chains_Unlock();
                _progressLocked = false;
                _shouldShowBetNotification = false;
            }
        }
        #endregion

        public void SetWidgetButtonEnabled(bool enabled)
        {
            _btnGuardWidget.Disabled = !enabled;
        }

        public override void WidgetReadyForFocusing()
        {
            WidgetReady();
        }

        /// <summary>
        /// Drops the minimum-bet id unless it is armed, then asks for focus only if anything
        /// remains. For example, with the flag false, ["casino-guard.alert", "MinBetNotification"]
        /// becomes ["casino-guard.alert"], and ["MinBetNotification"] alone asks for no focus at
        /// all. When the flag is true the caller's array is passed on as it is.
        /// </summary>
        public void ShowManyNotifications(string[] notifications, bool switchBack, CancellationToken token)
        {
            var toShow = _shouldShowBetNotification ?
                    notifications :
                    notifications.Where(notification => notification != MinBetNotificationId).ToArray();
            var anyNotificationsToShow = toShow.Length > 0;
            if (anyNotificationsToShow)
            {
                AskForFocus(toShow, switchBack, token);
            }
        }

        /// <summary>
        /// switchBack selects WidgetAskForFocus and otherwise WidgetAskForPermanentFocus. The
        /// notification sequence is wrapped in a lambda, so it runs only when the base class
        /// invokes it.
        /// </summary>
        private void AskForFocus(string[] notifications, bool switchBack, CancellationToken token)
        {
            if (switchBack)
            {
                WidgetAskForFocus(() => ShowManyNotificationsTask(notifications, token));
            }
            else
            {
                WidgetAskForPermanentFocus(() => ShowManyNotificationsTask(notifications, token));
            }
        }

        /// <summary>
        /// Asks for permanent focus with content that is already complete, so no tooltip or wait is
        /// played.
        /// </summary>
        public void FocusWidget()
        {
            WidgetAskForPermanentFocus(() => Task.CompletedTask);
        }

        /// <summary>
        /// The focus content is a wait of the given length measured on the game's frame pulse;
        /// cancelling the token ends that wait.
        /// </summary>
        public void FocusWidgetForTime(TimeSpan time, CancellationToken token)
        {
            WidgetAskForFocus (() => GameTimer.Wait(time, _sceneObject.Game.FramePulse, token));
        }

        /// <summary>
        /// Removes the Done handler only if it was attached, and removes the click handler before
        /// base.Dispose. Disposing is raised last, so its subscribers see a view that is already
        /// torn down.
        /// </summary>
        public override void Dispose()
        {
            if (_unlockChainsAction != null)
            {
                _unlockChainsAction.Done -= Chains_Default;
            }
            UnsubscribeWidgetClick();
            base.Dispose();
            Disposing();
        }

        /// <summary>
        /// Plays the notifications strictly one after another, awaiting each tooltip animation
        /// before starting the next. Cancellation is checked before each item, so a cancelled token
        /// stops the sequence quietly after the current tooltip and throws nothing from here.
        /// </summary>
        private async Task ShowManyNotificationsTask(string[] notifications, CancellationToken token)
        {
            foreach (var notification in notifications)
            {
                if (token.IsCancellationRequested)
                {
                    return;
                }
                // The flag is cleared before the tooltip animation is awaited, so the minimum-bet
                // tooltip counts as shown even if its animation is cancelled.
                if (notification == MinBetNotificationId)
                {
                    _shouldShowBetNotification = false;
                }
                if (_tooltipTexts.TryGetValue(notification, out string text))
                {
                    await _tooltipWrapper.AnimateTooltip(text, token);
                }
            }
        }

        /// <summary>
        /// Hooks Chains_Default to the end of the unlock state's enter action, so each unlock
        /// animation returns the chains to their default state. When the state or its action is
        /// missing, nothing is hooked and the field stays null.
        /// </summary>
        private void SetupProgressAutoSwitchToDefault()
        {
            var locking = _chains.StateMachine.FindStateById("unlock");
            if (locking != null)
            {
                _unlockChainsAction = locking.EnterAction;
                if (_unlockChainsAction != null)
                {
                    _unlockChainsAction.Done += Chains_Default;
                }
            }
        }

        /// <summary>
        /// Calls WidgetClicked first and then raises this view's WidgetViewClicked event.
        /// </summary>
        private void OnWidgetClicked()
        {
            WidgetClicked();
            WidgetViewClicked();
        }

        private void SubscribeWidgetClick()
        {
            _btnGuardWidget.Clicked += OnWidgetClicked;
        }

        private void UnsubscribeWidgetClick()
        {
            _btnGuardWidget.Clicked -= OnWidgetClicked;
        }

        #region ICasinoGuardProgressView

        /// <summary>
        /// Shows the mask, glow and back honey layers and zooms the percentage text in. The bubble
        /// layers are added only for a boosted fill.
        /// </summary>
        public void StartFillAnimation(bool isBoosted)
        {
            MaskHoney_ShowMask();
            GlowAnim_ShowGlow();
            BackHoney_ShowBack();

            TxtPercentage_ZoomInAmount();
            if (isBoosted)
            {
                BubblesSurface_ShowSurface();
                BoosterBubbles_ShowBubbles();
            }
        }

        /// <summary>
        /// Only zooms the percentage text out; the layers shown by StartFillAnimation keep their
        /// states until other events change them.
        /// </summary>
        public void EndFillAnimation()
        {
            TxtPercentage_ZoomOutAmount();
        }

        /// <summary>
        /// Expects percent as a fraction. The label is floored to whole percent, e.g. 0.456 becomes
        /// Math.Floor(45.6) = 45 and shows "45%", while the bar gets 0.456f. Because of the floor,
        /// a value just under 1.0 such as 0.999 still shows "99%".
        /// </summary>
        public void SetPercentValue(double percent)
        {
            _txtHoneyAmount.TextRenderer.Text = $"{Math.Floor(percent * 100)}%";
            _progress.Numeric.Value = (float) percent;
        }

        /// <summary>
        /// The pot and drip events are posted without waiting, and only the small pot zoom-in is
        /// awaited. The token is checked before and after that await, so a cancellation throws
        /// OperationCanceledException even if the zoom itself completes.
        /// </summary>
        public async Task StartJarFilledAnimation(CancellationToken token)
        {
            HoneyPot_WinPot();
            Honey_drip_ShowDrip();
            token.ThrowIfCancellationRequested();
            await _smallPot.PostStateMachineEventAsync("zoomInSmallPot", token);
            token.ThrowIfCancellationRequested();
        }

        /// <summary>
        /// Meant to follow StartJarFilledAnimation. It awaits the zoom-out and only then resets the
        /// drip, pot and small pot to their static states; if the token is cancelled, the resets
        /// are skipped and the nodes stay in their animated states.
        /// </summary>
        public async Task FinishJarFilledAnimation(CancellationToken token)
        {
            token.ThrowIfCancellationRequested();
            await _smallPot.PostStateMachineEventAsync("zoomOutSmallPot", token);
            token.ThrowIfCancellationRequested();

            Honey_drip_Default();
            HoneyPot_StaticPot();
            SmallPot_StaticSmallPot();
        }

        /// <summary>
        /// Gives callers the same frame pulse that FocusWidgetForTime waits on, so timing done
        /// elsewhere follows game frames.
        /// </summary>
        public IFramePulse GetFramePulse() => _sceneObject.Game.FramePulse;
        #endregion

        #region ICasinoGuardRaidAlertTimerView

        public void ShowAlertTimer()
        {
            Timer_ShowTimer();
        }

        public void HideAlertTimer()
        {
            Timer_HideTimer();
        }

        /// <summary>
        /// Formats the remaining time with the template saved from the art in the constructor.
        /// </summary>
        public void SetAlertTimerText(TimeSpan timeLeft)
        {
            _txtTimer.TextRenderer.Text = timeLeft.GetTimerShortText(_timerTextTemplate);
        }
        #endregion

        #region ICasinoGuardBearView

        /// <summary>
        /// The bear methods pass each call on to the bear wrapper built over _bearEmotion; only
        /// Look and Punch take a token.
        /// </summary>
        public void BearSleep()
        {
            _bearWrapper.Sleep();
        }

        public void BearYawn()
        {
            _bearWrapper.Yawn();
        }

        public void BearLook(CancellationToken token)
        {
            _bearWrapper.Look(token);
        }

        public void BearStress()
        {
            _bearWrapper.Stress();
        }

        public void BearPunch(CancellationToken token)
        {
            _bearWrapper.Punch(token);
        }
        #endregion

        #region ICasinoGuardBoosterView

        public void HideBoosterSpinCounter()
        {
            TypeSmallPot_HideBoosterPot();
        }

        public void ShowBoosterSpinCounter()
        {
            TypeSmallPot_ShowBoosterPot();
        }

        /// <summary>
        /// The resolver returns a format string for the count, and string.Format puts the count
        /// into it. For example, for count 3, a template containing "{0}" has it replaced with "3".
        /// </summary>
        public void SetBoosterSpinCount(int count)
        {
            _txtBoosterSpins.TextRenderer.Text = string.Format(_textResolver.Resolve(count), count);
        }
        #endregion

        #region State machine

        /// <summary>
        /// Each method below posts exactly one named event to one node's state machine. The event
        /// names must match the ones defined in the scene art, and Chains_Default also serves as
        /// the Done handler of the unlock action.
        /// </summary>
        public void BtnGuardWidget_Up()
        {
            _btnGuardWidget.PostStateMachineEvent("up");
        }
        public void Tooltip_EmptyTooltip()
        {
            _tooltip.PostStateMachineEvent("emptyTooltip");
        }
        public void Tooltip_ShowTooltip()
        {
            _tooltip.PostStateMachineEvent("showTooltip");
        }
        public void Tooltip_HideTooltip()
        {
            _tooltip.PostStateMachineEvent("hideTooltip");
        }
        public void HoneyPot_StaticPot()
        {
            _honeyPot.PostStateMachineEvent("staticPot");
        }
        public void HoneyPot_WinPot()
        {
            _honeyPot.PostStateMachineEvent("winPot");
        }
        public void BackHoney_StaticBack()
        {
            _backHoney.PostStateMachineEvent("staticBack");
        }
        public void BackHoney_ShowBack()
        {
            _backHoney.PostStateMachineEvent("showBack");
        }
        public void BubblesSurface_EmptySurface()
        {
            _bubblesSurface.PostStateMachineEvent("emptySurface");
        }
        public void BubblesSurface_ShowSurface()
        {
            _bubblesSurface.PostStateMachineEvent("showSurface");
        }
        public void BoosterBubbles_EmptyBubbles()
        {
            _boosterBubbles.PostStateMachineEvent("emptyBubbles");
        }
        public void BoosterBubbles_ShowBubbles()
        {
            _boosterBubbles.PostStateMachineEvent("showBubbles");
        }
        public void GlowAnim_StaticGlow()
        {
            _glowAnim.PostStateMachineEvent("staticGlow");
        }
        public void GlowAnim_ShowGlow()
        {
            _glowAnim.PostStateMachineEvent("showGlow");
        }
        public void MaskHoney_StaticMask()
        {
            _maskHoney.PostStateMachineEvent("staticMask");
        }
        public void MaskHoney_ShowMask()
        {
            _maskHoney.PostStateMachineEvent("showMask");
        }
        public void TxtPercentage_StaticAmount()
        {
            _txtPercentage.PostStateMachineEvent("staticAmount");
        }
        public void TxtPercentage_ZoomInAmount()
        {
            _txtPercentage.PostStateMachineEvent("zoomInAmount");
        }
        public void TxtPercentage_ZoomOutAmount()
        {
            _txtPercentage.PostStateMachineEvent("zoomOutAmount");
        }
        public void Honey_drip_Default()
        {
            _honey_drip.PostStateMachineEvent("default");
        }
        public void Honey_drip_ShowDrip()
        {
            _honey_drip.PostStateMachineEvent("show_drip");
        }
        /// <summary>
        /// Runs as the handler when the chains' unlock action ends, as well as when called
        /// directly.
        /// </summary>
        public void Chains_Default()
        {
            _chains.PostStateMachineEvent("default");
        }
        public void Chains_Lock()
        {
            _chains.PostStateMachineEvent("lock");
        }
        public void Chains_Unlock()
        {
            _chains.PostStateMachineEvent("unlock");
        }
        public void TypeSmallPot_DefaultPot()
        {
            _typeSmallPot.PostStateMachineEvent("defaultPot");
        }
        public void TypeSmallPot_ShowBoosterPot()
        {
            _typeSmallPot.PostStateMachineEvent("showBoosterPot");
        }
        public void TypeSmallPot_StaticBoosterPot()
        {
            _typeSmallPot.PostStateMachineEvent("staticBoosterPot");
        }
        public void TypeSmallPot_HideBoosterPot()
        {
            _typeSmallPot.PostStateMachineEvent("hideBoosterPot");
        }
        public void SmallPot_StaticSmallPot()
        {
            _smallPot.PostStateMachineEvent("staticSmallPot");
        }
        public void SmallPot_ZoomInSmallPot()
        {
            _smallPot.PostStateMachineEvent("zoomInSmallPot");
        }
        public void SmallPot_ZoomOutSmallPot()
        {
            _smallPot.PostStateMachineEvent("zoomOutSmallPot");
        }
        public void PotsCounterColor_NoActiveText()
        {
            _potsCounterColor.PostStateMachineEvent("noActiveText");
        }
        public void PotsCounterColor_ActiveText()
        {
            _potsCounterColor.PostStateMachineEvent("activeText");
        }
        public void StarsMiniPot_EmptyAnim()
        {
            _starsMiniPot.PostStateMachineEvent("emptyAnim");
        }
        public void StarsMiniPot_ShowAnim()
        {
            _starsMiniPot.PostStateMachineEvent("showAnim");
        }
        public void Timer_EmptyTimer()
        {
            _timer.PostStateMachineEvent("emptyTimer");
        }
        public void Timer_ShowTimer()
        {
            _timer.PostStateMachineEvent("showTimer");
        }
        public void Timer_StaticTimer()
        {
            _timer.PostStateMachineEvent("staticTimer");
        }
        public void Timer_HideTimer()
        {
            _timer.PostStateMachineEvent("hideTimer");
        }
        public void BearEmotion_Empty()
        {
            _bearEmotion.PostStateMachineEvent("empty");
        }
        public void BearEmotion_Sleeping()
        {
            _bearEmotion.PostStateMachineEvent("sleeping");
        }
        public void BearEmotion_Yawning()
        {
            _bearEmotion.PostStateMachineEvent("yawning");
        }
        public void BearEmotion_Stressful()
        {
            _bearEmotion.PostStateMachineEvent("stressful");
        }
        public void BearEmotion_Rising()
        {
            _bearEmotion.PostStateMachineEvent("rising");
        }
        public void BearEmotion_Looking()
        {
            _bearEmotion.PostStateMachineEvent("looking");
        }
        public void BearEmotion_Punching()
        {
            _bearEmotion.PostStateMachineEvent("punching");
        }
        public void Sleeping_Default()
        {
            _sleeping.PostStateMachineEvent("default");
        }
        public void Sleeping_MixIdle()
        {
            _sleeping.PostStateMachineEvent("mix_idle");
        }
        public void Sleeping_MixIdleRepeat()
        {
            _sleeping.PostStateMachineEvent("mix_idle_repeat");
        }
        public void Yawning_Default()
        {
            _yawning.PostStateMachineEvent("default");
        }
        public void Yawning_MixIdle()
        {
            _yawning.PostStateMachineEvent("mix_idle");
        }
        public void Yawning_MixIdleRepeat()
        {
            _yawning.PostStateMachineEvent("mix_idle_repeat");
        }
        public void Stressful_Default()
        {
            _stressful.PostStateMachineEvent("default");
        }
        public void Stressful_MixIdle()
        {
            _stressful.PostStateMachineEvent("mix_idle");
        }
        public void Stressful_MixIdleRepeat()
        {
            _stressful.PostStateMachineEvent("mix_idle_repeat");
        }
        public void Rising_Default()
        {
            _rising.PostStateMachineEvent("default");
        }
        public void Rising_BearUp()
        {
            _rising.PostStateMachineEvent("bear_up");
        }
        public void Rising_Sitting()
        {
            _rising.PostStateMachineEvent("sitting");
        }
        public void Rising_BearUpRepeat()
        {
            _rising.PostStateMachineEvent("bear_up_repeat");
        }
        public void Rising_SittingRepeat()
        {
            _rising.PostStateMachineEvent("sitting_repeat");
        }
        public void Looking_Default()
        {
            _looking.PostStateMachineEvent("default");
        }
        public void Looking_MixIdle()
        {
            _looking.PostStateMachineEvent("mix_idle");
        }
        public void Looking_MixIdleRepeat()
        {
            _looking.PostStateMachineEvent("mix_idle_repeat");
        }
        public void Punching_Default()
        {
            _punching.PostStateMachineEvent("default");
        }
        public void Punching_MixIdle()
        {
            _punching.PostStateMachineEvent("mix_idle");
        }
        public void Punching_MixIdleRepeat()
        {
            _punching.PostStateMachineEvent("mix_idle_repeat");
        }
        #endregion
        
        /// <summary>
        /// Resolves the node fields by id, each lookup searching under a node found earlier, so
        /// parents must be assigned before their children. For example, _tooltiptexts must come
        /// before the eleven notification text nodes, and _typeSmallPottexts before the six plural
        /// nodes. The base implementation is called only after every field is set.
        /// </summary>
        protected override void InitializeComponents()
        {
            _btnGuardWidget = _sceneObject.FindById<ButtonNode>("btnGuardWidget");
            _tooltip = _btnGuardWidget.FindById<ControlNode>("tooltip");
            _honeyPot = _btnGuardWidget.FindById<ControlNode>("honeyPot");
            _chains = _btnGuardWidget.FindById<ControlNode>("chains");
            _typeSmallPot = _btnGuardWidget.FindById<ControlNode>("typeSmallPot");
            _timer = _btnGuardWidget.FindById<ControlNode>("timer");
            _bearEmotion = _btnGuardWidget.FindById<ControlNode>("bearEmotion");
            _txtNotification = _tooltip.FindById<MultilineBitmapTextNode>("txtNotification");
            _progress = _honeyPot.FindById<ProgressBarNode>("progress");
            _txtPercentage = _honeyPot.FindById<ControlNode>("txtPercentage");
            _txtWoo = _honeyPot.FindById<BitmapTextNode>("txtWoo");
            _honey_drip = _honeyPot.FindById<ControlNode>("honey_drip");
            _smallPot = _typeSmallPot.FindById<ControlNode>("smallPot");
            _txtBoosterSpins = _typeSmallPot.FindById<BitmapTextNode>("txtBoosterSpins");
            _txtTimer = _timer.FindById<BitmapTextNode>("txtTimer");
            _sleeping = _bearEmotion.FindById<ControlNode>("sleeping");
            _yawning = _bearEmotion.FindById<ControlNode>("yawning");
            _stressful = _bearEmotion.FindById<ControlNode>("stressful");
            _rising = _bearEmotion.FindById<ControlNode>("rising");
            _looking = _bearEmotion.FindById<ControlNode>("looking");
            _punching = _bearEmotion.FindById<ControlNode>("punching");
            // Searching under _tooltip instead of _typeSmallPot is what tells this "texts"
            // container apart from the one on the next line.
            _tooltiptexts = _tooltip.FindById<ContainerNode>("texts");
            _typeSmallPottexts = _typeSmallPot.FindById<ContainerNode>("texts");
            _txtNotification_ActiveBooster = _tooltiptexts.FindById<MultilineBitmapTextNode>("txtNotification_ActiveBooster");
            _txtNotification_MentionBooster = _tooltiptexts.FindById<MultilineBitmapTextNode>("txtNotification_MentionBooster");
            _txtNotification_EarnPots = _tooltiptexts.FindById<MultilineBitmapTextNode>("txtNotification_EarnPots");
            _txtNotification_StolePrizes = _tooltiptexts.FindById<MultilineBitmapTextNode>("txtNotification_StolePrizes");
            _txtNotification_UsedPot = _tooltiptexts.FindById<MultilineBitmapTextNode>("txtNotification_UsedPot");
            _txtNotification_HasNoPot = _tooltiptexts.FindById<MultilineBitmapTextNode>("txtNotification_HasNoPot");
            _txtNotification_HasPot = _tooltiptexts.FindById<MultilineBitmapTextNode>("txtNotification_HasPot");
            _txtNotification_CollectPot = _tooltiptexts.FindById<MultilineBitmapTextNode>("txtNotification_CollectPot");
            _txtNotification_FirstSpin = _tooltiptexts.FindById<MultilineBitmapTextNode>("txtNotification_FirstSpin");
            _txtNotification_ViewStash = _tooltiptexts.FindById<MultilineBitmapTextNode>("txtNotification_ViewStash");
            _txtNotification_MinBet = _tooltiptexts.FindById<MultilineBitmapTextNode>("txtNotification_MinBet");
            _backHoney = _progress.FindById<ControlNode>("backHoney");
            _bubblesSurface = _progress.FindById<ControlNode>("bubblesSurface");
            _boosterBubbles = _progress.FindById<ControlNode>("boosterBubbles");
            _glowAnim = _progress.FindById<ControlNode>("glowAnim");
            _rt_Honey = _progress.FindById<RenderTargetNode>("rt_Honey");
            _txtHoneyAmount = _txtPercentage.FindById<MultilineBitmapTextNode>("txtHoneyAmount");
            _potsCounterColor = _smallPot.FindById<ControlNode>("potsCounterColor");
            _starsMiniPot = _smallPot.FindById<ControlNode>("starsMiniPot");
            _txtBoosterSpins_numSpins_zero = _typeSmallPottexts.FindById<BitmapTextNode>("txtBoosterSpins_numSpins_zero");
            _txtBoosterSpins_numSpins_one = _typeSmallPottexts.FindById<BitmapTextNode>("txtBoosterSpins_numSpins_one");
            _txtBoosterSpins_numSpins_two = _typeSmallPottexts.FindById<BitmapTextNode>("txtBoosterSpins_numSpins_two");
            _txtBoosterSpins_numSpins_many = _typeSmallPottexts.FindById<BitmapTextNode>("txtBoosterSpins_numSpins_many");
            _txtBoosterSpins_numSpins_few = _typeSmallPottexts.FindById<BitmapTextNode>("txtBoosterSpins_numSpins_few");
            _txtBoosterSpins_numSpins_other = _typeSmallPottexts.FindById<BitmapTextNode>("txtBoosterSpins_numSpins_other");
            _maskHoney = _rt_Honey.FindById<ControlNode>("maskHoney");
            _txtPotsCounter = _potsCounterColor.FindById<BitmapTextNode>("txtPotsCounter");
            base.InitializeComponents();
        }

        /// <summary>
        /// These properties read a node's visual text on each access; the tooltip table built in
        /// the constructor keeps the values read at that time.
        /// </summary>
        public string TxtNotificationActiveBoosterText => _txtNotification_ActiveBooster.GetVisualText();
        public string TxtNotificationMentionBoosterText => _txtNotification_MentionBooster.GetVisualText();
        public string TxtNotificationEarnPotsText => _txtNotification_EarnPots.GetVisualText();
        public string TxtNotificationStolePrizesText => _txtNotification_StolePrizes.GetVisualText();
        public string TxtNotificationUsedPotText => _txtNotification_UsedPot.GetVisualText();
        public string TxtNotificationHasNoPotText => _txtNotification_HasNoPot.GetVisualText();
        public string TxtNotificationHasPotText => _txtNotification_HasPot.GetVisualText();
        public string TxtNotificationCollectPotText => _txtNotification_CollectPot.GetVisualText();
        public string TxtNotificationFirstSpinText => _txtNotification_FirstSpin.GetVisualText();
        public string TxtNotificationViewStashText => _txtNotification_ViewStash.GetVisualText();
        public string TxtNotificationMinBetText => _txtNotification_MinBet.GetVisualText();
        /// <summary>
        /// Expose the texts of the six plural nodes; SetBoosterSpinCount takes its format from the
        /// resolver, not from these properties.
        /// </summary>
        public string TxtBoosterSpinsNumSpinsZeroText => _txtBoosterSpins_numSpins_zero.GetVisualText();
        public string TxtBoosterSpinsNumSpinsOneText => _txtBoosterSpins_numSpins_one.GetVisualText();
        public string TxtBoosterSpinsNumSpinsTwoText => _txtBoosterSpins_numSpins_two.GetVisualText();
        public string TxtBoosterSpinsNumSpinsManyText => _txtBoosterSpins_numSpins_many.GetVisualText();
        public string TxtBoosterSpinsNumSpinsFewText => _txtBoosterSpins_numSpins_few.GetVisualText();
        public string TxtBoosterSpinsNumSpinsOtherText => _txtBoosterSpins_numSpins_other.GetVisualText();
    }
}
