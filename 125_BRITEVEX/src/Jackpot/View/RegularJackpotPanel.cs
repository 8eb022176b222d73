/*
 * Drives a three-box jackpot panel. Each server update of jackpot pools becomes name and prize
 * text and, when a pool has a winner, a winner animation on one of three boxes: first bronze,
 * second silver, third gold. The panel also handles collapse, reopen, close, enable/disable and
 * the tooltip. The constructor hooks the Done events of the boxes' winner-state enter actions to
 * FireWinnerAnimationCycle, which drains a queue of deferred actions once per animation cycle.
 * UpdatePools and CloseInternal send their work through AddAction, which runs it at once when no
 * box is animating and otherwise queues it. Every visual change is a named event posted to a scene
 * node's state machine, so the event strings must match states defined in the loaded scene.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Monosyne;
using Monosyne.Content;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using BRITEVEX.Jackpot.API.Model;
using BRITEVEX.Jackpot.UI;
using SF.Common.UI;

namespace BRITEVEX.Jackpot.View
{
    /// <summary>
    /// Each element of _jackpotPanelPoolElements wraps one box. Index 0 is the first (bronze) box,
    /// 1 the second (silver) and 2 the third (gold), and UpdatePools pairs pools[i] with element i.
    /// The rest of the class coordinates when those elements may change state, so that a new update
    /// does not cut into an animation that is still playing.
    /// </summary>
    [SceneResource("Jackpot/Panel/scene@.object", ScreenConstructor.C3I, ContentSystem.Scenes.SceneVersion.V1_33)]
    public class RegularJackpotPanel : JackpotPanel
    {
        /// <summary>
        /// Passed unchanged as the last constructor argument of all three pool elements, so every
        /// tier uses the same value.
        /// </summary>
        private const int WinnerNameShowCount = 2;

        /// <summary>
        /// Built once in the constructor and never replaced. Its length of three caps how many
        /// pools UpdatePools reads, and PlayingWinnerAnimation scans it on every read.
        /// </summary>
        private readonly JackpotPanelPoolElement[] _jackpotPanelPoolElements;
        
        /// <summary>
        /// A winner counts as new only if its timestamp is strictly greater than this value. It
        /// starts at construction time, so winners already on record when the panel is created are
        /// not animated. UpdatePools can move it forward or set it to null.
        /// </summary>
        private long? _dontShowBeforeTimestamp;

        /// <summary>
        /// Lets Enable and Disable post their events only on a real change. It is set to true near
        /// the end of the constructor, after the elements are enabled.
        /// </summary>
        private bool _isEnabled;
        /// <summary>
        /// Set only after a fade-out or fade-in has finished, so it lags behind the button clicks.
        /// CloseInternal reads it to tell a panel the user already collapsed from one that is still
        /// open.
        /// </summary>
        private bool _isHidden;
        /// <summary>
        /// One-way flag. Once CloseInternal sets it, nothing in this class clears it. After that,
        /// Show returns at once and Hide no longer fades the open button in.
        /// </summary>
        private bool _isClosed;
        /// <summary>
        /// Merges several Done events that arrive together into a single animation cycle;
        /// FireWinnerAnimationCycle shows how.
        /// </summary>
        private bool _firedWinnerAnimationCycle;

        /// <summary>
        /// Each is non-null while its fade is pending and is cleared by Hide or Show once the
        /// awaited fade ends. CloseInternal takes a snapshot of both to decide whether it must wait
        /// for a fade before acting.
        /// </summary>
        private Task _hideTask;
        private Task _showTask;
         
        /// <summary>
        /// Work deferred to the next winner animation cycle. AddAction fills it, and
        /// OnWinnerAnimationCycle drains it in the order the actions were added.
        /// </summary>
        private readonly List<Action> _onWinnerAnimationCycleActions = new List<Action>();

        /// <summary>
        /// The body reads scene node fields such as _infoBtn and _firstBoxTop, so those must
        /// already be assigned when it runs. It sets the start cutoff and wires the three buttons.
        /// It resets the box tops to empty, subscribes to animation Done events and builds the pool
        /// elements. It leaves the panel enabled, in its gold look.
        /// </summary>
        public RegularJackpotPanel(ContainerNode rootNode, IHierarchicContentManager contentManager)
            : base(rootNode, contentManager)
        {
            // The cutoff is compared directly with winner timestamps in UpdatePools, so ToUnixTime
            // must return the same units as those timestamps.
            _dontShowBeforeTimestamp = DateTime.UtcNow.ToUnixTime();

            // Hide and Show are bound directly as click handlers, so the collapse and reopen
            // buttons share the code paths that CloseInternal schedules and waits on.
            _infoBtn.Clicked += OnShowInfoClick;
            _collapseBtn.Clicked += Hide;
            _openButton.Clicked += Show;

            // All three box tops start in the empty state, before any winner is known.
            FirstBoxTop_ShowEmpty();
            SecondBoxTop_ShowEmpty();
            ThirdBoxTop_ShowEmpty();

            // Each lookup fetches the enter action of a named state on one box's state machine.
            // The results are dereferenced at once, so every state ID listed here must exist in
            // the scene.
            var bronzeStatic = _firstBoxTop.StateMachine.FindStateById("ShowWinnerBronzeStatic").EnterAction;
            var silverStatic = _secondBoxTop.StateMachine.FindStateById("ShowWinnerSilverStatic").EnterAction;
            var goldStatic = _thirdBoxTop.StateMachine.FindStateById("ShowWinnerGoldStatic").EnterAction;

            // The Static2 actions, like the Static ones above, are used only for the Done
            // subscriptions below; they are not given to the pool elements.
            var bronzeStatic2 = _firstBoxTop.StateMachine.FindStateById("ShowWinnerBronzeStatic2").EnterAction;
            var silverStatic2 = _secondBoxTop.StateMachine.FindStateById("ShowWinnerSilverStatic2").EnterAction;
            var goldStatic2 = _thirdBoxTop.StateMachine.FindStateById("ShowWinnerGoldStatic2").EnterAction;

            // The FadeIn, base, 2, ToName, NameFadeOut and FadeOut actions are passed to the pool
            // elements below. Of these, only the base and 2 variants are also wired to the
            // animation cycle.
            var bronzeFadeIn = _firstBoxTop.StateMachine.FindStateById("ShowWinnerBronzeFadeIn").EnterAction;
            var silverFadeIn = _secondBoxTop.StateMachine.FindStateById("ShowWinnerSilverFadeIn").EnterAction;
            var goldFadeIn = _thirdBoxTop.StateMachine.FindStateById("ShowWinnerGoldFadeIn").EnterAction;

            var bronze2 = _firstBoxTop.StateMachine.FindStateById("ShowWinnerBronze2").EnterAction;
            var silver2 = _secondBoxTop.StateMachine.FindStateById("ShowWinnerSilver2").EnterAction;
            var gold2 = _thirdBoxTop.StateMachine.FindStateById("ShowWinnerGold2").EnterAction;

            var bronze = _firstBoxTop.StateMachine.FindStateById("ShowWinnerBronze").EnterAction;
            var silver = _secondBoxTop.StateMachine.FindStateById("ShowWinnerSilver").EnterAction;
            var gold = _thirdBoxTop.StateMachine.FindStateById("ShowWinnerGold").EnterAction;

            var bronzeFadeOut = _firstBoxTop.StateMachine.FindStateById("ShowWinnerBronzeFadeOut").EnterAction;
            var silverFadeOut = _secondBoxTop.StateMachine.FindStateById("ShowWinnerSilverFadeOut").EnterAction;
            var goldFadeOut = _thirdBoxTop.StateMachine.FindStateById("ShowWinnerGoldFadeOut").EnterAction;

            var bronzeToName = _firstBoxTop.StateMachine.FindStateById("ShowWinnerToNameBronze").EnterAction;
            var silverToName = _secondBoxTop.StateMachine.FindStateById("ShowWinnerToNameSilver").EnterAction;
            var goldToName = _thirdBoxTop.StateMachine.FindStateById("ShowWinnerToNameGold").EnterAction;

            var bronzeNameFadeOut = _firstBoxTop.StateMachine.FindStateById("ShowNameFadeOutBronze").EnterAction;
            var silverNameFadeOut = _secondBoxTop.StateMachine.FindStateById("ShowNameFadeOutSilver").EnterAction;
            var goldNameFadeOut = _thirdBoxTop.StateMachine.FindStateById("ShowNameFadeOutGold").EnterAction;

            // fire winner animation cycle
            bronzeStatic.Done += FireWinnerAnimationCycle;
            // Twelve Done events feed the same handler: Static, Static2, base and 2 for each of
            // the three boxes. Several boxes can finish these states at the same moment, and
            // FireWinnerAnimationCycle lets only the first of such a burst run the queue.
            silverStatic.Done += FireWinnerAnimationCycle;
            goldStatic.Done += FireWinnerAnimationCycle;
            bronzeStatic2.Done += FireWinnerAnimationCycle;
            silverStatic2.Done += FireWinnerAnimationCycle;
            goldStatic2.Done += FireWinnerAnimationCycle;
            bronze.Done += FireWinnerAnimationCycle;
            silver.Done += FireWinnerAnimationCycle;
            gold.Done += FireWinnerAnimationCycle;
            bronze2.Done += FireWinnerAnimationCycle;
            silver2.Done += FireWinnerAnimationCycle;
            gold2.Done += FireWinnerAnimationCycle;

            // Each element is built from one box's parts in a fixed argument order. First come the
            // two PrizeTxt nodes (gold-masked box and gray box) and three text nodes from the
            // matching PrizePool and PrizePoolGray nodes. Then the winner name node, six methods
            // that post box-top transitions, and the six matching enter actions. Last are the tier
            // colour method, the gray colour method and WinnerNameShowCount. The bronze, silver
            // and gold blocks differ only in the nodes and states they name.
            _jackpotPanelPoolElements = new[]
            {
                new JackpotPanelPoolElement
                    (
                        new[]
                            {
                                _firstBoxPrizeTxt,
                                _firstBoxGrayPrizeTxt
                            },
                            
                        new[]
                            {
                                _prizePool1PrizePoolBronzeTxt,
                                _prizePool1PrizePoolGrayTxt,
                                _prizePool1GrayPrizePoolGrayTxt
                            },

                        _firstBoxTopWinnerAnimationJackpotWinnerName,
                        FirstBoxTop_ShowWinnerBronzeFadeIn,
                        FirstBoxTop_ShowWinnerBronzeStatic,
                        FirstBoxTop_ShowWinnerBronze,
                        FirstBoxTop_ShowWinnerToNameBronze,
                        FirstBoxTop_ShowNameFadeOutBronze,
                        FirstBoxTop_ShowWinnerBronzeFadeOut,

                        bronzeFadeIn,
                        bronze,
                        bronze2,
                        bronzeToName, 
                        bronzeNameFadeOut,
                        bronzeFadeOut,

                        PrizePool1_ShowBronzeColor, 
                        PrizePool1_ShowGrayColor,
                        
                        WinnerNameShowCount
                    ),
                new JackpotPanelPoolElement
                    (
                        new[]
                            {
                                _secondBoxPrizeTxt,
                                _secondBoxGrayPrizeTxt
                            },
                        new[]
                            {
                                _prizePool2PrizePoolSilverTxt,
                                _prizePool2PrizePoolGrayTxt,
                                _prizePool2GrayPrizePoolGrayTxt
                            },

                        _secondBoxTopWinnerAnimationJackpotWinnerName,

                        SecondBoxTop_ShowWinnerSilverFadeIn,
                        SecondBoxTop_ShowWinnerSilverStatic,
                        SecondBoxTop_ShowWinnerSilver,
                        SecondBoxTop_ShowWinnerToNameSilver,
                        SecondBoxTop_ShowNameFadeOutSilver,
                        SecondBoxTop_ShowWinnerSilverFadeOut,

                        silverFadeIn,
                        silver,
                        silver2,
                        silverToName,
                        silverNameFadeOut,
                        silverFadeOut,

                        PrizePool2_ShowSilverColor,
                        PrizePool2_ShowGrayColor,
                        WinnerNameShowCount
                    ),

                new JackpotPanelPoolElement
                    (
                        new[]
                            {
                                _thirdBoxPrizeTxt,
                                _thirdBoxGrayPrizeTxt
                            },
                        new[]
                            {
                                _prizePool3PrizePoolGoldTxt,
                                _prizePool3PrizePoolGrayTxt,
                                _prizePool3GrayPrizePoolGrayTxt
                            },

                        _thirdBoxTopWinnerAnimationJackpotWinnerName,

                        ThirdBoxTop_ShowWinnerGoldFadeIn,
                        ThirdBoxTop_ShowWinnerGoldStatic,
                        ThirdBoxTop_ShowWinnerGold,
                        ThirdBoxTop_ShowWinnerToNameGold,
                        ThirdBoxTop_ShowNameFadeOutGold,
                        ThirdBoxTop_ShowWinnerGoldFadeOut,
                        
                        goldFadeIn, 
                        gold,
                        gold2,
                        goldToName, 
                        goldNameFadeOut,
                        goldFadeOut,

                        PrizePool3_ShowGoldColor, 
                        PrizePool3_ShowGrayColor,
                        WinnerNameShowCount
                    )
            };

            // By default we have enabled jackpot panel
            _isEnabled = true;
            // Sets the enabled look directly with ShowGold, not with the GrayToGold transition
            // that Enable posts.
            PanelContainer_ShowGold();

            // enable jackpot pool
            foreach (JackpotPanelPoolElement jackpotPanelPoolElement in _jackpotPanelPoolElements)
                jackpotPanelPoolElement.Enable.Invoke();
            
            // Marks the tooltip as visible without posting Tooltip_ShowElement, so the flag and
            // the scene state can differ until ShowTooltip or HideTooltip runs.
            IsTooltipVisible = true;
        }

        /// <summary>
        /// Switches the container and both BGTotal nodes to their minigame states and hides the
        /// tooltip. It returns this so the caller can chain StartInGameMode or another call.
        /// </summary>
        public override JackpotPanel InGameMode()
        {
            // show jackpot panel in minigame
            PanelContainer_ShowGoldJpMinigame();
            PanelGoldMaskedBGTotal_ShowGoldJpMinigameBg();
            PanelGrayBGTotal_ShowGrayJpMinigameBg();
            HideTooltip();
            return this;
        }

        public override void StartInGameMode()
        {
            // Starts the root fade-in without storing it in _showTask, so CloseInternal cannot see
            // or wait for this fade.
            PanelRoot_ShowPanelFadeIn();
        }

        /// <summary>
        /// For each of the first min(3, pools.Length) pools, it refreshes name and prize and then
        /// chooses one of four outcomes. The element may start a winner animation, return to the
        /// prize view, only refresh its name later, or keep its current state.
        /// </summary>
        public override void UpdatePools(JackpotPool[] pools, bool noAnimations, long? responseTimestamp)
        {
            // The cutoff takes the response timestamp when either value is null or the panel is in
            // the minigame; otherwise it keeps its older value. Example: built at 1000 and
            // receiving responses at 1005 in normal play, it stays at 1000, so a winner at 1003
            // can still animate. In the minigame a 1005 response moves it to 1005, and that winner
            // is suppressed. A null response timestamp sets the cutoff to null, and a lifted
            // comparison with null is false, so no winner is new until a timestamped response
            // arrives.
            if (!responseTimestamp.HasValue || !_dontShowBeforeTimestamp.HasValue || IsInMinigame)
                _dontShowBeforeTimestamp = responseTimestamp;

            // Captured once, before the loop. If nothing was animating at the start, every
            // AddAction in this pass runs at once, even after an earlier pool in the same pass has
            // started its own animation. This lets all three tiers start together.
            bool playingWinnerAnimation = PlayingWinnerAnimation;
            // Pools beyond the third are ignored. With fewer than three pools, the remaining
            // elements keep whatever state they had.
            int count = Math.Min(_jackpotPanelPoolElements.Length, pools.Length);

            for (int i = 0; i < count; i++)
            {
                // pool and element are declared inside the loop body, so each deferred lambda
                // below captures this iteration's pool and element, not those of the last
                // iteration.
                JackpotPool pool = pools[i];
                JackpotPanelPoolElement element = _jackpotPanelPoolElements[i];

                JackpotWinnerModel winner = pool.Winner;
                // A win by the local player never counts as otherPlayerWin. Such a pool can reach
                // the animation branch only through CycleClosed status.
                bool otherPlayerWin = winner != null && !winner.IsMe;
                // New means another player's win that is later than both the last winner this
                // element showed and the cutoff. Both comparisons are strict, so a repeated update
                // with the same winner timestamp is not new.
                bool newWinner = otherPlayerWin && 
                    winner.Timestamp > element.LastWinnerShownTimestamp && 
                    winner.Timestamp > _dontShowBeforeTimestamp;

                // Passed on to WinnerState; it is always false while in the minigame.
                bool cycleClosedBy = !IsInMinigame && pool.ClosedByWinner != null;

                // Name and prize are written on every update, before any of the state decisions
                // below, whatever branch is taken.
                element.SetPoolName(pool.Name);
                element.SetPrize(pool.Prize);

                // CycleClosed enters this branch even when there is no new winner, so a closed
                // cycle is always routed to the winner or prize handling below.
                if (newWinner || pool.Status == JackpotPoolStatus.CycleClosed)
                {
                    // An element that is already animating is not restarted; only a name refresh
                    // is queued for a later cycle. LastWinnerShownTimestamp is left unchanged, so
                    // while the cutoff allows, the same winner still counts as new on a later
                    // update and can start once the current animation ends.
                    if (element.PlayingWinnerAnimation)
                    {
                        AddAction(()=> element.SetPoolName(pool.Name), !playingWinnerAnimation);
                    }
                    else
                    {
                        // Recorded as soon as the decision is made, before the deferred
                        // WinnerState runs, so an update arriving in the meantime does not treat
                        // the same winner as new. It is also recorded for a CycleClosed pool whose
                        // winner is another player, even when that winner is not new.
                        if (otherPlayerWin)
                            element.LastWinnerShownTimestamp = winner.Timestamp;

                        bool stayClosed = pool.Status == JackpotPoolStatus.CycleClosed;
                        // In the minigame, a new winner on an open cycle gets no animation. The
                        // element is sent back to its prize state, and the rest of the loop body
                        // is skipped.
                        if (!stayClosed && IsInMinigame)
                        {
                            AddAction(() =>
                                {
                                    // Checked again when the action actually runs, because an
                                    // animation may have started between queuing and running.
                                    if (!element.PlayingWinnerAnimation)
                                    {
                                        element.StayClosed = false;
                                        element.PrizeState();
                                    }
                                }, !playingWinnerAnimation);

                            // Written again after scheduling, so the prize text is current even if
                            // the PrizeState call above is deferred.
                            element.SetPrize(pool.Prize);
                            continue;
                        }

                        AddAction(
                          () =>
                          {
                              // StayClosed is written even when the animation below is skipped
                              // because the element is already animating.
                              element.StayClosed = stayClosed;

                              // start animation
                              if (!element.PlayingWinnerAnimation)
                                  element.WinnerState(
                                      stayClosed ? pool.ClosedByWinner : pool.Winner,
                                      noAnimations,
                                      newWinner,
                                      cycleClosedBy);

                          }, !playingWinnerAnimation);
                    }
                }
                else if (pool.Status == JackpotPoolStatus.ClosedByWinner)
                {
                    // A ClosedByWinner pool returns its element to the prize view unless the
                    // element is in the middle of an animation in a state other than StaticWinner.
                    // An element resting in StaticWinner is released.
                    if (!element.PlayingWinnerAnimation || element.State == JackpotPanelPoolElementState.StaticWinner)
                    {
                        AddAction(() =>
                        {
                            element.StayClosed = false;
                            element.PrizeState();
                        }, !playingWinnerAnimation);
                    }
                }
            }
        }

        /// <summary>
        /// Recomputed from the elements on every read, so it reflects animations started or
        /// finished since the last call. AddAction relies on this live value.
        /// </summary>
        private bool PlayingWinnerAnimation { get { return _jackpotPanelPoolElements.Any(e => e.PlayingWinnerAnimation); } }

        /// <summary>
        /// Does nothing when already enabled. Otherwise it posts GrayToGold on the container and
        /// the eligible state on the info and collapse buttons, then enables each element. The two
        /// BGTotal nodes set by Disable are not posted here.
        /// </summary>
        public override void Enable()
        {
            if (!_isEnabled)
            {
                PanelContainer_GrayToGold();
                InfoBtn_UpEligible();
                CollapseBtn_UpEligible();

                foreach (JackpotPanelPoolElement jackpotPanelPoolElement in _jackpotPanelPoolElements)
                    jackpotPanelPoolElement.Enable.Invoke();
                _isEnabled = true;
            }
        }

        /// <summary>
        /// Does nothing when already disabled. Otherwise it turns the container gray, sets the gray
        /// BGTotal to ShowGrayBg and the gold-masked BGTotal to ShowGoldBg, puts both buttons in
        /// their non-eligible look and disables each element.
        /// </summary>
        public override void Disable()
        {
            if (_isEnabled)
            {
                PanelContainer_ShowGray();
                PanelGrayBGTotal_ShowGrayBg();
                PanelGoldMaskedBGTotal_ShowGoldBg();

                InfoBtn_UpNonEligible();
                CollapseBtn_UpNonEligible();

                foreach (JackpotPanelPoolElement jackpotPanelPoolElement in _jackpotPanelPoolElements)
                    jackpotPanelPoolElement.Disable.Invoke();

                _isEnabled = false;
            }
        }

        /// <summary>
        /// async void, so callers cannot await it; its progress is visible only through _hideTask
        /// and _isHidden. It is the collapse button's Clicked handler and also the action that
        /// HidePanelOnNextAnimationCycle schedules on close.
        /// </summary>
        public override async void Hide()
        {
            // Stored before anything else, so a CloseInternal that arrives during the fade finds
            // the task and waits for it.
            _hideTask = _panelRoot.PostStateMachineEventAsync("ShowPanelFadeOut");

            // Once closed, the open button is not faded in, so a closed panel cannot be reopened
            // from here.
            if (!_isClosed)
                OpenButtonContainer_ShowFadeIn();

            // The base hook OnHidingPanel is called at the start of the fade and OnHidePanel after
            // it ends.
            OnHidingPanel();

            await _hideTask;

            // hide panel
            OnHidePanel();
            // Cleared only after the awaited fade, so CloseInternal's snapshot sees a pending hide
            // for the whole fade.
            _hideTask = null;
            _isHidden = true;
        }

        /// <summary>
        /// Reopens a collapsed panel; it returns at once once the panel is closed. Like Hide, it is
        /// async void and reports only through _showTask and _isHidden.
        /// </summary>
        public override async void Show()
        {
            if (_isClosed)
                return;

            // All three buttons are enabled before the fade starts, so they can be clicked while
            // the panel fades in.
            _openButton.Disabled = false;
            _infoBtn.Disabled = false;
            _collapseBtn.Disabled = false;

            // Stored so that CloseInternal, if called during the fade-in, waits for it to finish
            // before hiding the panel.
            _showTask = _panelRoot.PostStateMachineEventAsync("ShowPanelFadeIn");
            // The open button fades out while the panel fades in, so only one of them is offered
            // at a time.
            OpenButtonContainer_ShowFadeOut();

            OnShowPanel();

            await _showTask;
            _showTask = null;
            // Set only after the fade ends; a close during the fade therefore still sees the panel
            // as hidden and takes the _showTask path instead.
            _isHidden = false;
        }

        /// <summary>
        /// Always shows the tooltip, but replaces its text only while the panel is disabled; when
        /// enabled, the tooltip keeps the text it already had. minTotalBet is formatted with
        /// ToCommaSeparatedString.
        /// </summary>
        public void ShowTooltip(double minTotalBet)
        {
            IsTooltipVisible = true;
            Tooltip_ShowElement();

            if (!_isEnabled)
                _tooltipTxt.TextLineRenderer.Text = minTotalBet.ToCommaSeparatedString();
        }

        /// <summary>
        /// Clears the visibility flag and posts HideElement. InGameMode uses this to keep the
        /// tooltip off during the minigame.
        /// </summary>
        public override void HideTooltip()
        {
            IsTooltipVisible = false;
            Tooltip_HideElement();
        }


        /// <summary>
        /// The flag stays set until the callback handed to ContextMarshaller.MarshalAsync runs, so
        /// every Done event that arrives before then is dropped. Example: the bronze and gold boxes
        /// finish their base states together; the first Done drains the queue once, and the second
        /// sees the flag and returns.
        /// </summary>
        private void FireWinnerAnimationCycle()
        {
            if (_firedWinnerAnimationCycle)
                return;

            // Set before the queue runs, so a Done event raised while the queued actions run is
            // also dropped.
            _firedWinnerAnimationCycle = true;
            ContextMarshaller.MarshalAsync(Game,
                                           () =>
                                           {
                                               _firedWinnerAnimationCycle = false;
                                           });

            OnWinnerAnimationCycle();
        }

        /// <summary>
        /// One-shot close: a second call returns at once. It marks the panel closed and disables
        /// the open and info buttons. It then hides the panel in one of four ways, depending on
        /// whether a fade-out or fade-in is pending or whether the panel is already hidden.
        /// </summary>
        protected override async void CloseInternal(bool fast)
        {
            if (_isClosed)
                return;

            _isClosed = true;
            _openButton.Disabled = true;
            _infoBtn.Disabled = true;

            // Snapshots are taken before any await, because Hide and Show clear these fields when
            // their fades end.
            Task showTask = _showTask;
            Task hideTask = _hideTask;

            // A fade-out was already pending when the close came. That Hide began before _isClosed
            // was set, so it could have started fading in the open button. After the fade, the
            // open button is faded back out through ContextMarshaller.MarshalAsync.
            if (hideTask != null)
            {
                // fadeout in progress
                _collapseBtn.Disabled = true;
                await hideTask;
                ContextMarshaller.MarshalAsync(Game, OpenButtonContainer_ShowFadeOut);
                return;
            }

            // A fade-in was pending. Hiding is scheduled only after it ends, so the fade-out does
            // not start on top of it.
            if (showTask != null)
            {
                // fadein in progress
                await showTask;
                ContextMarshaller.MarshalAsync(Game, () => HidePanelOnNextAnimationCycle(fast));
                return;
            }

            // The user had already collapsed the panel, so only the open button needs to go; no
            // Hide is scheduled.
            if (_isHidden)
            {
                // panel already hidden by hand
                _collapseBtn.Disabled = true;
                OpenButtonContainer_ShowFadeOut();
            }
            else
                HidePanelOnNextAnimationCycle(fast);
        }

        /// <summary>
        /// With no winner animation running, Hide runs at once either way. While one runs, fast
        /// hides at the next cycle. Otherwise the delay of 4 is removed one cycle at a time: cycles
        /// 1 to 4 each re-queue with one less, and Hide runs on cycle 5. If the animation has
        /// stopped when a pending step runs, that step calls Hide directly.
        /// </summary>
        private void HidePanelOnNextAnimationCycle(bool fast)
        {
            if (fast)
                AddAction(Hide, false);
            else
                AddAction(Hide, 4, false);
        }

        /// <summary>
        /// Copies and clears the queue before invoking anything. Actions that queue more work, such
        /// as AddAction's delay wrappers, therefore land in the next cycle instead of running in
        /// this one or changing the list during the loop.
        /// </summary>
        private void OnWinnerAnimationCycle()
        {
            var actions = new Action[_onWinnerAnimationCycleActions.Count];
            _onWinnerAnimationCycleActions.CopyTo(actions);

            _onWinnerAnimationCycleActions.Clear();

            foreach (Action action in actions)
                action.Invoke();
        }

        /// <summary>
        /// Shorthand with no cycle delay; the action runs now or at the next animation cycle.
        /// </summary>
        private void AddAction(Action action, bool immediately)
        {
            AddAction(action, 0, immediately);
        }

        /// <summary>
        /// Queues only when some element is animating and the caller did not ask for immediate
        /// execution; otherwise the action runs synchronously before AddAction returns. A queued
        /// action runs only when a Done event triggers FireWinnerAnimationCycle.
        /// </summary>
        private void AddAction(Action action, int cyclesDelay, bool immediately)
        {
            if (PlayingWinnerAnimation && !immediately)
            {
                // A positive delay is stored as a wrapper that calls AddAction again with one
                // cycle less, so each cycle removes one level until the action itself is queued.
                if (cyclesDelay == 0)
                    _onWinnerAnimationCycleActions.Add(action);
                else
                    _onWinnerAnimationCycleActions.Add(() => AddAction(action, cyclesDelay - 1, false));
            }
            else
                action.Invoke();
        }

        #region Debug generated transitions invocations


        /// <summary>
        /// Each method in this region posts one named event to one node's state machine, named
        /// NodeName_EventName. The string must match an event defined for that node in the scene.
        /// </summary>
        public void PanelRoot_ShowStatic()
        {
            _panelRoot.PostStateMachineEvent("ShowStatic");
        }

        public void PanelRoot_ShowPanelFadeOut()
        {
            _panelRoot.PostStateMachineEvent("ShowPanelFadeOut");
        }

        public void PanelRoot_ShowPanelFadeIn()
        {
            _panelRoot.PostStateMachineEvent("ShowPanelFadeIn");
        }

        /// <summary>
        /// The container events choose between the gold and gray looks and their minigame variants.
        /// The constructor posts ShowGold, Enable posts GrayToGold, Disable posts ShowGray and
        /// InGameMode posts ShowGoldJpMinigame.
        /// </summary>
        public void PanelContainer_ShowGold()
        {
            _panelContainer.PostStateMachineEvent("ShowGold");
        }

        public void PanelContainer_ShowGray()
        {
            _panelContainer.PostStateMachineEvent("ShowGray");
        }

        public void PanelContainer_ShowGoldJpMinigame()
        {
            _panelContainer.PostStateMachineEvent("ShowGoldJpMinigame");
        }

        public void PanelContainer_ShowGrayJpMinigame()
        {
            _panelContainer.PostStateMachineEvent("ShowGrayJpMinigame");
        }

        public void PanelContainer_GrayToGold()
        {
            _panelContainer.PostStateMachineEvent("GrayToGold");
        }

        /// <summary>
        /// A BGTotal node exists under PanelGoldMasked and another under PanelGray. Each has its
        /// own set of four methods, and Disable and InGameMode post to both.
        /// </summary>
        public void PanelGoldMaskedBGTotal_ShowGoldBg()
        {
            _panelGoldMaskedBGTotal.PostStateMachineEvent("ShowGoldBg");
        }

        public void PanelGoldMaskedBGTotal_ShowGrayBg()
        {
            _panelGoldMaskedBGTotal.PostStateMachineEvent("ShowGrayBg");
        }

        public void PanelGoldMaskedBGTotal_ShowGrayJpMinigameBg()
        {
            _panelGoldMaskedBGTotal.PostStateMachineEvent("ShowGrayJpMinigameBg");
        }

        public void PanelGoldMaskedBGTotal_ShowGoldJpMinigameBg()
        {
            _panelGoldMaskedBGTotal.PostStateMachineEvent("ShowGoldJpMinigameBg");
        }

        /// <summary>
        /// Every PrizePool node accepts all four colours. The constructor gives the elements bronze
        /// for pool 1, silver for pool 2 and gold for pool 3, plus gray for each.
        /// </summary>
        public void PrizePool1_ShowGrayColor()
        {
            _prizePool1.PostStateMachineEvent("ShowGrayColor");
        }

        public void PrizePool1_ShowBronzeColor()
        {
            _prizePool1.PostStateMachineEvent("ShowBronzeColor");
        }

        public void PrizePool1_ShowGoldColor()
        {
            _prizePool1.PostStateMachineEvent("ShowGoldColor");
        }

        public void PrizePool1_ShowSilverColor()
        {
            _prizePool1.PostStateMachineEvent("ShowSilverColor");
        }

        public void PrizePool2_ShowGrayColor()
        {
            _prizePool2.PostStateMachineEvent("ShowGrayColor");
        }

        public void PrizePool2_ShowBronzeColor()
        {
            _prizePool2.PostStateMachineEvent("ShowBronzeColor");
        }

        public void PrizePool2_ShowGoldColor()
        {
            _prizePool2.PostStateMachineEvent("ShowGoldColor");
        }

        public void PrizePool2_ShowSilverColor()
        {
            _prizePool2.PostStateMachineEvent("ShowSilverColor");
        }

        public void PrizePool3_ShowGrayColor()
        {
            _prizePool3.PostStateMachineEvent("ShowGrayColor");
        }

        public void PrizePool3_ShowBronzeColor()
        {
            _prizePool3.PostStateMachineEvent("ShowBronzeColor");
        }

        public void PrizePool3_ShowGoldColor()
        {
            _prizePool3.PostStateMachineEvent("ShowGoldColor");
        }

        public void PrizePool3_ShowSilverColor()
        {
            _prizePool3.PostStateMachineEvent("ShowSilverColor");
        }

        public void CollapseBtn_NoSoundHover()
        {
            _collapseBtn.PostStateMachineEvent("noSoundHover");
        }

        public void CollapseBtn_YesSoundHover()
        {
            _collapseBtn.PostStateMachineEvent("yesSoundHover");
        }

        /// <summary>
        /// Enable posts upEligible and Disable posts upNonEligible on the collapse button; the info
        /// button below gets the same pair.
        /// </summary>
        public void CollapseBtn_UpEligible()
        {
            _collapseBtn.PostStateMachineEvent("upEligible");
        }

        public void CollapseBtn_UpNonEligible()
        {
            _collapseBtn.PostStateMachineEvent("upNonEligible");
        }

        public void InfoBtn_NoSoundHover()
        {
            _infoBtn.PostStateMachineEvent("noSoundHover");
        }

        public void InfoBtn_YesSoundHover()
        {
            _infoBtn.PostStateMachineEvent("yesSoundHover");
        }

        /// <summary>
        /// The info button's eligible states follow the panel's enabled state together with the
        /// collapse button.
        /// </summary>
        public void InfoBtn_UpEligible()
        {
            _infoBtn.PostStateMachineEvent("upEligible");
        }

        public void InfoBtn_UpNonEligible()
        {
            _infoBtn.PostStateMachineEvent("upNonEligible");
        }

        /// <summary>
        /// The constructor posts ShowEmpty on all three box tops. Each box top accepts the winner
        /// states of all three colours, but each pool element is given only its own colour's
        /// methods.
        /// </summary>
        public void FirstBoxTop_ShowEmpty()
        {
            _firstBoxTop.PostStateMachineEvent("ShowEmpty");
        }

        public void FirstBoxTop_ShowWinnerGold()
        {
            _firstBoxTop.PostStateMachineEvent("ShowWinnerGold");
        }

        public void FirstBoxTop_ShowWinnerGold2()
        {
            _firstBoxTop.PostStateMachineEvent("ShowWinnerGold2");
        }

        public void FirstBoxTop_ShowWinnerSilver()
        {
            _firstBoxTop.PostStateMachineEvent("ShowWinnerSilver");
        }

        public void FirstBoxTop_ShowWinnerSilver2()
        {
            _firstBoxTop.PostStateMachineEvent("ShowWinnerSilver2");
        }

        public void FirstBoxTop_ShowWinnerBronze()
        {
            _firstBoxTop.PostStateMachineEvent("ShowWinnerBronze");
        }

        public void FirstBoxTop_ShowWinnerBronze2()
        {
            _firstBoxTop.PostStateMachineEvent("ShowWinnerBronze2");
        }

        public void FirstBoxTop_ShowWinnerGoldFadeIn()
        {
            _firstBoxTop.PostStateMachineEvent("ShowWinnerGoldFadeIn");
        }

        public void FirstBoxTop_ShowWinnerSilverFadeIn()
        {
            _firstBoxTop.PostStateMachineEvent("ShowWinnerSilverFadeIn");
        }

        public void FirstBoxTop_ShowWinnerBronzeFadeIn()
        {
            _firstBoxTop.PostStateMachineEvent("ShowWinnerBronzeFadeIn");
        }

        public void FirstBoxTop_ShowWinnerGoldFadeOut()
        {
            _firstBoxTop.PostStateMachineEvent("ShowWinnerGoldFadeOut");
        }

        public void FirstBoxTop_ShowWinnerSilverFadeOut()
        {
            _firstBoxTop.PostStateMachineEvent("ShowWinnerSilverFadeOut");
        }

        public void FirstBoxTop_ShowWinnerBronzeFadeOut()
        {
            _firstBoxTop.PostStateMachineEvent("ShowWinnerBronzeFadeOut");
        }

        public void FirstBoxTop_ShowWinnerNameDoubleGold()
        {
            _firstBoxTop.PostStateMachineEvent("ShowWinnerNameDoubleGold");
        }

        public void FirstBoxTop_ShowWinnerNameDoubleSilver()
        {
            _firstBoxTop.PostStateMachineEvent("ShowWinnerNameDoubleSilver");
        }

        public void FirstBoxTop_ShowWinnerNameDoubleBronze()
        {
            _firstBoxTop.PostStateMachineEvent("ShowWinnerNameDoubleBronze");
        }

        public void FirstBoxTop_ShowWinnerToNameGold()
        {
            _firstBoxTop.PostStateMachineEvent("ShowWinnerToNameGold");
        }

        public void FirstBoxTop_ShowWinnerToNameSilver()
        {
            _firstBoxTop.PostStateMachineEvent("ShowWinnerToNameSilver");
        }

        public void FirstBoxTop_ShowWinnerToNameBronze()
        {
            _firstBoxTop.PostStateMachineEvent("ShowWinnerToNameBronze");
        }

        public void FirstBoxTop_ShowNameFadeOutGold()
        {
            _firstBoxTop.PostStateMachineEvent("ShowNameFadeOutGold");
        }

        public void FirstBoxTop_ShowNameFadeOutSilver()
        {
            _firstBoxTop.PostStateMachineEvent("ShowNameFadeOutSilver");
        }

        public void FirstBoxTop_ShowNameFadeOutBronze()
        {
            _firstBoxTop.PostStateMachineEvent("ShowNameFadeOutBronze");
        }

        /// <summary>
        /// The enter actions of the Static and Static2 states are among those subscribed to
        /// FireWinnerAnimationCycle in the constructor.
        /// </summary>
        public void FirstBoxTop_ShowWinnerGoldStatic2()
        {
            _firstBoxTop.PostStateMachineEvent("ShowWinnerGoldStatic2");
        }

        public void FirstBoxTop_ShowWinnerSilverStatic2()
        {
            _firstBoxTop.PostStateMachineEvent("ShowWinnerSilverStatic2");
        }

        public void FirstBoxTop_ShowWinnerBronzeStatic2()
        {
            _firstBoxTop.PostStateMachineEvent("ShowWinnerBronzeStatic2");
        }

        public void FirstBoxTop_ShowWinnerGoldStatic()
        {
            _firstBoxTop.PostStateMachineEvent("ShowWinnerGoldStatic");
        }

        public void FirstBoxTop_ShowWinnerSilverStatic()
        {
            _firstBoxTop.PostStateMachineEvent("ShowWinnerSilverStatic");
        }

        public void FirstBoxTop_ShowWinnerBronzeStatic()
        {
            _firstBoxTop.PostStateMachineEvent("ShowWinnerBronzeStatic");
        }

        /// <summary>
        /// The second box top takes the same event set as the first; its silver methods are the
        /// ones handed to the silver element.
        /// </summary>
        public void SecondBoxTop_ShowEmpty()
        {
            _secondBoxTop.PostStateMachineEvent("ShowEmpty");
        }

        public void SecondBoxTop_ShowWinnerGold()
        {
            _secondBoxTop.PostStateMachineEvent("ShowWinnerGold");
        }

        public void SecondBoxTop_ShowWinnerGold2()
        {
            _secondBoxTop.PostStateMachineEvent("ShowWinnerGold2");
        }

        public void SecondBoxTop_ShowWinnerSilver()
        {
            _secondBoxTop.PostStateMachineEvent("ShowWinnerSilver");
        }

        public void SecondBoxTop_ShowWinnerSilver2()
        {
            _secondBoxTop.PostStateMachineEvent("ShowWinnerSilver2");
        }

        public void SecondBoxTop_ShowWinnerBronze()
        {
            _secondBoxTop.PostStateMachineEvent("ShowWinnerBronze");
        }

        public void SecondBoxTop_ShowWinnerBronze2()
        {
            _secondBoxTop.PostStateMachineEvent("ShowWinnerBronze2");
        }

        public void SecondBoxTop_ShowWinnerGoldFadeIn()
        {
            _secondBoxTop.PostStateMachineEvent("ShowWinnerGoldFadeIn");
        }

        public void SecondBoxTop_ShowWinnerSilverFadeIn()
        {
            _secondBoxTop.PostStateMachineEvent("ShowWinnerSilverFadeIn");
        }

        public void SecondBoxTop_ShowWinnerBronzeFadeIn()
        {
            _secondBoxTop.PostStateMachineEvent("ShowWinnerBronzeFadeIn");
        }

        public void SecondBoxTop_ShowWinnerGoldFadeOut()
        {
            _secondBoxTop.PostStateMachineEvent("ShowWinnerGoldFadeOut");
        }

        public void SecondBoxTop_ShowWinnerSilverFadeOut()
        {
            _secondBoxTop.PostStateMachineEvent("ShowWinnerSilverFadeOut");
        }

        public void SecondBoxTop_ShowWinnerBronzeFadeOut()
        {
            _secondBoxTop.PostStateMachineEvent("ShowWinnerBronzeFadeOut");
        }

        public void SecondBoxTop_ShowWinnerNameDoubleGold()
        {
            _secondBoxTop.PostStateMachineEvent("ShowWinnerNameDoubleGold");
        }

        public void SecondBoxTop_ShowWinnerNameDoubleSilver()
        {
            _secondBoxTop.PostStateMachineEvent("ShowWinnerNameDoubleSilver");
        }

        public void SecondBoxTop_ShowWinnerNameDoubleBronze()
        {
            _secondBoxTop.PostStateMachineEvent("ShowWinnerNameDoubleBronze");
        }

        public void SecondBoxTop_ShowWinnerToNameGold()
        {
            _secondBoxTop.PostStateMachineEvent("ShowWinnerToNameGold");
        }

        public void SecondBoxTop_ShowWinnerToNameSilver()
        {
            _secondBoxTop.PostStateMachineEvent("ShowWinnerToNameSilver");
        }

        public void SecondBoxTop_ShowWinnerToNameBronze()
        {
            _secondBoxTop.PostStateMachineEvent("ShowWinnerToNameBronze");
        }

        public void SecondBoxTop_ShowNameFadeOutGold()
        {
            _secondBoxTop.PostStateMachineEvent("ShowNameFadeOutGold");
        }

        public void SecondBoxTop_ShowNameFadeOutSilver()
        {
            _secondBoxTop.PostStateMachineEvent("ShowNameFadeOutSilver");
        }

        public void SecondBoxTop_ShowNameFadeOutBronze()
        {
            _secondBoxTop.PostStateMachineEvent("ShowNameFadeOutBronze");
        }

        public void SecondBoxTop_ShowWinnerGoldStatic2()
        {
            _secondBoxTop.PostStateMachineEvent("ShowWinnerGoldStatic2");
        }

        public void SecondBoxTop_ShowWinnerSilverStatic2()
        {
            _secondBoxTop.PostStateMachineEvent("ShowWinnerSilverStatic2");
        }

        public void SecondBoxTop_ShowWinnerBronzeStatic2()
        {
            _secondBoxTop.PostStateMachineEvent("ShowWinnerBronzeStatic2");
        }

        public void SecondBoxTop_ShowWinnerGoldStatic()
        {
            _secondBoxTop.PostStateMachineEvent("ShowWinnerGoldStatic");
        }

        public void SecondBoxTop_ShowWinnerSilverStatic()
        {
            _secondBoxTop.PostStateMachineEvent("ShowWinnerSilverStatic");
        }

        public void SecondBoxTop_ShowWinnerBronzeStatic()
        {
            _secondBoxTop.PostStateMachineEvent("ShowWinnerBronzeStatic");
        }

        /// <summary>
        /// The third box top takes the same event set; its gold methods are the ones handed to the
        /// gold element.
        /// </summary>
        public void ThirdBoxTop_ShowEmpty()
        {
            _thirdBoxTop.PostStateMachineEvent("ShowEmpty");
        }

        public void ThirdBoxTop_ShowWinnerGold()
        {
            _thirdBoxTop.PostStateMachineEvent("ShowWinnerGold");
        }

        public void ThirdBoxTop_ShowWinnerGold2()
        {
            _thirdBoxTop.PostStateMachineEvent("ShowWinnerGold2");
        }

        public void ThirdBoxTop_ShowWinnerSilver()
        {
            _thirdBoxTop.PostStateMachineEvent("ShowWinnerSilver");
        }

        public void ThirdBoxTop_ShowWinnerSilver2()
        {
            _thirdBoxTop.PostStateMachineEvent("ShowWinnerSilver2");
        }

        public void ThirdBoxTop_ShowWinnerBronze()
        {
            _thirdBoxTop.PostStateMachineEvent("ShowWinnerBronze");
        }

        public void ThirdBoxTop_ShowWinnerBronze2()
        {
            _thirdBoxTop.PostStateMachineEvent("ShowWinnerBronze2");
        }

        public void ThirdBoxTop_ShowWinnerGoldFadeIn()
        {
            _thirdBoxTop.PostStateMachineEvent("ShowWinnerGoldFadeIn");
        }

        public void ThirdBoxTop_ShowWinnerSilverFadeIn()
        {
            _thirdBoxTop.PostStateMachineEvent("ShowWinnerSilverFadeIn");
        }

        public void ThirdBoxTop_ShowWinnerBronzeFadeIn()
        {
            _thirdBoxTop.PostStateMachineEvent("ShowWinnerBronzeFadeIn");
        }

        public void ThirdBoxTop_ShowWinnerGoldFadeOut()
        {
            _thirdBoxTop.PostStateMachineEvent("ShowWinnerGoldFadeOut");
        }

        public void ThirdBoxTop_ShowWinnerSilverFadeOut()
        {
            _thirdBoxTop.PostStateMachineEvent("ShowWinnerSilverFadeOut");
        }

        public void ThirdBoxTop_ShowWinnerBronzeFadeOut()
        {
            _thirdBoxTop.PostStateMachineEvent("ShowWinnerBronzeFadeOut");
        }

        public void ThirdBoxTop_ShowWinnerNameDoubleGold()
        {
            _thirdBoxTop.PostStateMachineEvent("ShowWinnerNameDoubleGold");
        }

        public void ThirdBoxTop_ShowWinnerNameDoubleSilver()
        {
            _thirdBoxTop.PostStateMachineEvent("ShowWinnerNameDoubleSilver");
        }

        public void ThirdBoxTop_ShowWinnerNameDoubleBronze()
        {
            _thirdBoxTop.PostStateMachineEvent("ShowWinnerNameDoubleBronze");
        }

        public void ThirdBoxTop_ShowWinnerToNameGold()
        {
            _thirdBoxTop.PostStateMachineEvent("ShowWinnerToNameGold");
        }

        public void ThirdBoxTop_ShowWinnerToNameSilver()
        {
            _thirdBoxTop.PostStateMachineEvent("ShowWinnerToNameSilver");
        }

        public void ThirdBoxTop_ShowWinnerToNameBronze()
        {
            _thirdBoxTop.PostStateMachineEvent("ShowWinnerToNameBronze");
        }

        public void ThirdBoxTop_ShowNameFadeOutGold()
        {
            _thirdBoxTop.PostStateMachineEvent("ShowNameFadeOutGold");
        }

        public void ThirdBoxTop_ShowNameFadeOutSilver()
        {
            _thirdBoxTop.PostStateMachineEvent("ShowNameFadeOutSilver");
        }

        public void ThirdBoxTop_ShowNameFadeOutBronze()
        {
            _thirdBoxTop.PostStateMachineEvent("ShowNameFadeOutBronze");
        }

        public void ThirdBoxTop_ShowWinnerGoldStatic2()
        {
            _thirdBoxTop.PostStateMachineEvent("ShowWinnerGoldStatic2");
        }

        public void ThirdBoxTop_ShowWinnerSilverStatic2()
        {
            _thirdBoxTop.PostStateMachineEvent("ShowWinnerSilverStatic2");
        }

        public void ThirdBoxTop_ShowWinnerBronzeStatic2()
        {
            _thirdBoxTop.PostStateMachineEvent("ShowWinnerBronzeStatic2");
        }

        public void ThirdBoxTop_ShowWinnerGoldStatic()
        {
            _thirdBoxTop.PostStateMachineEvent("ShowWinnerGoldStatic");
        }

        public void ThirdBoxTop_ShowWinnerSilverStatic()
        {
            _thirdBoxTop.PostStateMachineEvent("ShowWinnerSilverStatic");
        }

        public void ThirdBoxTop_ShowWinnerBronzeStatic()
        {
            _thirdBoxTop.PostStateMachineEvent("ShowWinnerBronzeStatic");
        }

        /// <summary>
        /// ShowTooltip and HideTooltip post these events and keep IsTooltipVisible in step.
        /// </summary>
        public void Tooltip_ShowElement()
        {
            _tooltip.PostStateMachineEvent("ShowElement");
        }

        public void Tooltip_HideElement()
        {
            _tooltip.PostStateMachineEvent("HideElement");
        }

        public void PanelGrayBGTotal_ShowGoldBg()
        {
            _panelGrayBGTotal.PostStateMachineEvent("ShowGoldBg");
        }

        public void PanelGrayBGTotal_ShowGrayBg()
        {
            _panelGrayBGTotal.PostStateMachineEvent("ShowGrayBg");
        }

        public void PanelGrayBGTotal_ShowGrayJpMinigameBg()
        {
            _panelGrayBGTotal.PostStateMachineEvent("ShowGrayJpMinigameBg");
        }

        public void PanelGrayBGTotal_ShowGoldJpMinigameBg()
        {
            _panelGrayBGTotal.PostStateMachineEvent("ShowGoldJpMinigameBg");
        }

        /// <summary>
        /// Hide posts ShowFadeIn on the open button container, and Show and CloseInternal post
        /// ShowFadeOut on it.
        /// </summary>
        public void OpenButtonContainer_HideElement()
        {
            _openButtonContainer.PostStateMachineEvent("HideElement");
        }

        public void OpenButtonContainer_ShowFadeOut()
        {
            _openButtonContainer.PostStateMachineEvent("ShowFadeOut");
        }

        public void OpenButtonContainer_ShowFadeIn()
        {
            _openButtonContainer.PostStateMachineEvent("ShowFadeIn");
        }

        public void OpenButtonContainer_ShowStatic()
        {
            _openButtonContainer.PostStateMachineEvent("ShowStatic");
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

        #endregion

        /// <summary>
        /// Resolves every scene node field by ID. Each lookup is scoped to a parent found earlier,
        /// so the order of these lines matters. IDs such as BGTotal, PrizeTxt, PrizePoolGrayTxt and
        /// WinnerAnimation occur under several parents and are told apart only by that scoping. The
        /// base implementation is called last, after all fields are set.
        /// </summary>
        protected override void InitializeComponents()
        {
			// Only PanelRoot and OpenButtonContainer are looked up from the scene object itself;
			// every other node is found below one of them.
			_panelRoot = _sceneObject.FindById<ControlNode>("PanelRoot");
			_openButtonContainer = _sceneObject.FindById<ControlNode>("OpenButtonContainer");
			_panelContainer = _panelRoot.FindById<ControlNode>("PanelContainer");
			_openButton = _openButtonContainer.FindById<ButtonNode>("OpenButton");
			_panelGoldMasked = _panelContainer.FindById<ContainerNode>("PanelGoldMasked");
			_collapseBtn = _panelContainer.FindById<ButtonNode>("CollapseBtn");
			_infoBtn = _panelContainer.FindById<ButtonNode>("InfoBtn");
			_firstBoxTop = _panelContainer.FindById<ControlNode>("FirstBoxTop");
			_secondBoxTop = _panelContainer.FindById<ControlNode>("SecondBoxTop");
			_thirdBoxTop = _panelContainer.FindById<ControlNode>("ThirdBoxTop");
			_tooltip = _panelContainer.FindById<ControlNode>("Tooltip");
			_panelGray = _panelContainer.FindById<ContainerNode>("PanelGray");
			_prizePool1 = _panelGoldMasked.FindById<ControlNode>("PrizePool1");
			_prizePool2 = _panelGoldMasked.FindById<ControlNode>("PrizePool2");
			_prizePool3 = _panelGoldMasked.FindById<ControlNode>("PrizePool3");
			_firstBox = _panelGoldMasked.FindById<ContainerNode>("FirstBox");
			_secondBox = _panelGoldMasked.FindById<ContainerNode>("SecondBox");
			_thirdBox = _panelGoldMasked.FindById<ContainerNode>("ThirdBox");
			_tooltipTxt = _tooltip.FindById<BitmapTextNode>("TooltipTxt");
			_prizePool1Gray = _panelGray.FindById<ControlNode>("PrizePool1Gray");
			_prizePool2Gray = _panelGray.FindById<ControlNode>("PrizePool2Gray");
			_prizePool3Gray = _panelGray.FindById<ControlNode>("PrizePool3Gray");
			_firstBoxGray = _panelGray.FindById<ContainerNode>("FirstBoxGray");
			_secondBoxGray = _panelGray.FindById<ContainerNode>("SecondBoxGray");
			_thirdBoxGray = _panelGray.FindById<ContainerNode>("ThirdBoxGray");
			// The same ID, BGTotal, looked up under the gold-masked and gray containers, gives two
			// separate nodes.
			_panelGoldMaskedBGTotal = _panelGoldMasked.FindById<ControlNode>("BGTotal");
			_panelGrayBGTotal = _panelGray.FindById<ControlNode>("BGTotal");
			_firstBoxTopWinnerAnimation = _firstBoxTop.FindById<ContainerNode>("WinnerAnimation");
			_secondBoxTopWinnerAnimation = _secondBoxTop.FindById<ContainerNode>("WinnerAnimation");
			_thirdBoxTopWinnerAnimation = _thirdBoxTop.FindById<ContainerNode>("WinnerAnimation");
			// PrizePoolGrayTxt appears both in each PrizePool and in its gray twin, giving two
			// gray texts per pool that are both handed to the pool's element.
			_prizePool1PrizePoolGrayTxt = _prizePool1.FindById<BitmapTextNode>("PrizePoolGrayTxt");
			_prizePool2PrizePoolGrayTxt = _prizePool2.FindById<BitmapTextNode>("PrizePoolGrayTxt");
			_prizePool3PrizePoolGrayTxt = _prizePool3.FindById<BitmapTextNode>("PrizePoolGrayTxt");
			_prizePool1GrayPrizePoolGrayTxt = _prizePool1Gray.FindById<BitmapTextNode>("PrizePoolGrayTxt");
			_prizePool2GrayPrizePoolGrayTxt = _prizePool2Gray.FindById<BitmapTextNode>("PrizePoolGrayTxt");
			_prizePool3GrayPrizePoolGrayTxt = _prizePool3Gray.FindById<BitmapTextNode>("PrizePoolGrayTxt");
			_prizePool1PrizePoolBronzeTxt = _prizePool1.FindById<BitmapTextNode>("PrizePoolBronzeTxt");
			_prizePool2PrizePoolBronzeTxt = _prizePool2.FindById<BitmapTextNode>("PrizePoolBronzeTxt");
			_prizePool3PrizePoolBronzeTxt = _prizePool3.FindById<BitmapTextNode>("PrizePoolBronzeTxt");
			_prizePool1PrizePoolGoldTxt = _prizePool1.FindById<BitmapTextNode>("PrizePoolGoldTxt");
			_prizePool2PrizePoolGoldTxt = _prizePool2.FindById<BitmapTextNode>("PrizePoolGoldTxt");
			_prizePool3PrizePoolGoldTxt = _prizePool3.FindById<BitmapTextNode>("PrizePoolGoldTxt");
			_prizePool1PrizePoolSilverTxt = _prizePool1.FindById<BitmapTextNode>("PrizePoolSilverTxt");
			_prizePool2PrizePoolSilverTxt = _prizePool2.FindById<BitmapTextNode>("PrizePoolSilverTxt");
			_prizePool3PrizePoolSilverTxt = _prizePool3.FindById<BitmapTextNode>("PrizePoolSilverTxt");
			// Each box and its gray twin contain a node with ID PrizeTxt, and both go to the same
			// element.
			_firstBoxPrizeTxt = _firstBox.FindById<BitmapTextNode>("PrizeTxt");
			_secondBoxPrizeTxt = _secondBox.FindById<BitmapTextNode>("PrizeTxt");
			_thirdBoxPrizeTxt = _thirdBox.FindById<BitmapTextNode>("PrizeTxt");
			_firstBoxGrayPrizeTxt = _firstBoxGray.FindById<BitmapTextNode>("PrizeTxt");
			_secondBoxGrayPrizeTxt = _secondBoxGray.FindById<BitmapTextNode>("PrizeTxt");
			_thirdBoxGrayPrizeTxt = _thirdBoxGray.FindById<BitmapTextNode>("PrizeTxt");
			_firstBoxTopWinnerAnimationtxtWinner = _firstBoxTopWinnerAnimation.FindById<BitmapTextNode>("txtWinner");
			_secondBoxTopWinnerAnimationtxtWinner = _secondBoxTopWinnerAnimation.FindById<BitmapTextNode>("txtWinner");
			_thirdBoxTopWinnerAnimationtxtWinner = _thirdBoxTopWinnerAnimation.FindById<BitmapTextNode>("txtWinner");
			// Winner names use TtfTextNode2, while the other texts resolved here are
			// BitmapTextNode; these three nodes are the ones given to the pool elements.
			_firstBoxTopWinnerAnimationJackpotWinnerName = _firstBoxTopWinnerAnimation.FindById<TtfTextNode2>("JackpotWinnerName");
			_secondBoxTopWinnerAnimationJackpotWinnerName = _secondBoxTopWinnerAnimation.FindById<TtfTextNode2>("JackpotWinnerName");
			_thirdBoxTopWinnerAnimationJackpotWinnerName = _thirdBoxTopWinnerAnimation.FindById<TtfTextNode2>("JackpotWinnerName");
            base.InitializeComponents();
        }

        #region Fields
        /// <summary>
        /// All fields in this region are assigned only in InitializeComponents and stay null until
        /// it has run.
        /// </summary>
        public Monosyne.Scene.V3.ControlNode _panelRoot;
        public Monosyne.Scene.V3.ControlNode _openButtonContainer;
        public Monosyne.Scene.V3.ControlNode _panelContainer;
        public Monosyne.Scene.V3.Widgets.ButtonNode _openButton;
        public Monosyne.Scene.V3.ContainerNode _panelGoldMasked;
        public Monosyne.Scene.V3.Widgets.ButtonNode _collapseBtn;
        public Monosyne.Scene.V3.Widgets.ButtonNode _infoBtn;
        public Monosyne.Scene.V3.ControlNode _firstBoxTop;
        public Monosyne.Scene.V3.ControlNode _secondBoxTop;
        public Monosyne.Scene.V3.ControlNode _thirdBoxTop;
        public Monosyne.Scene.V3.ControlNode _tooltip;
        public Monosyne.Scene.V3.ContainerNode _panelGray;
        public Monosyne.Scene.V3.ControlNode _prizePool1;
        public Monosyne.Scene.V3.ControlNode _prizePool2;
        public Monosyne.Scene.V3.ControlNode _prizePool3;
        public Monosyne.Scene.V3.ContainerNode _firstBox;
        public Monosyne.Scene.V3.ContainerNode _secondBox;
        public Monosyne.Scene.V3.ContainerNode _thirdBox;
        public Monosyne.Scene.V3.BitmapTextNode _tooltipTxt;
        public Monosyne.Scene.V3.ControlNode _prizePool1Gray;
        public Monosyne.Scene.V3.ControlNode _prizePool2Gray;
        public Monosyne.Scene.V3.ControlNode _prizePool3Gray;
        public Monosyne.Scene.V3.ContainerNode _firstBoxGray;
        public Monosyne.Scene.V3.ContainerNode _secondBoxGray;
        public Monosyne.Scene.V3.ContainerNode _thirdBoxGray;
        public Monosyne.Scene.V3.ControlNode _panelGoldMaskedBGTotal;
        public Monosyne.Scene.V3.ControlNode _panelGrayBGTotal;
        public Monosyne.Scene.V3.ContainerNode _firstBoxTopWinnerAnimation;
        public Monosyne.Scene.V3.ContainerNode _secondBoxTopWinnerAnimation;
        public Monosyne.Scene.V3.ContainerNode _thirdBoxTopWinnerAnimation;
        public Monosyne.Scene.V3.BitmapTextNode _prizePool1PrizePoolGrayTxt;
        public Monosyne.Scene.V3.BitmapTextNode _prizePool2PrizePoolGrayTxt;
        public Monosyne.Scene.V3.BitmapTextNode _prizePool3PrizePoolGrayTxt;
        public Monosyne.Scene.V3.BitmapTextNode _prizePool1GrayPrizePoolGrayTxt;
        public Monosyne.Scene.V3.BitmapTextNode _prizePool2GrayPrizePoolGrayTxt;
        public Monosyne.Scene.V3.BitmapTextNode _prizePool3GrayPrizePoolGrayTxt;
        public Monosyne.Scene.V3.BitmapTextNode _prizePool1PrizePoolBronzeTxt;
        public Monosyne.Scene.V3.BitmapTextNode _prizePool2PrizePoolBronzeTxt;
        public Monosyne.Scene.V3.BitmapTextNode _prizePool3PrizePoolBronzeTxt;
        public Monosyne.Scene.V3.BitmapTextNode _prizePool1PrizePoolGoldTxt;
        public Monosyne.Scene.V3.BitmapTextNode _prizePool2PrizePoolGoldTxt;
        public Monosyne.Scene.V3.BitmapTextNode _prizePool3PrizePoolGoldTxt;
        public Monosyne.Scene.V3.BitmapTextNode _prizePool1PrizePoolSilverTxt;
        public Monosyne.Scene.V3.BitmapTextNode _prizePool2PrizePoolSilverTxt;
        public Monosyne.Scene.V3.BitmapTextNode _prizePool3PrizePoolSilverTxt;
        public Monosyne.Scene.V3.BitmapTextNode _firstBoxPrizeTxt;
        public Monosyne.Scene.V3.BitmapTextNode _secondBoxPrizeTxt;
        public Monosyne.Scene.V3.BitmapTextNode _thirdBoxPrizeTxt;
        public Monosyne.Scene.V3.BitmapTextNode _firstBoxGrayPrizeTxt;
        public Monosyne.Scene.V3.BitmapTextNode _secondBoxGrayPrizeTxt;
        public Monosyne.Scene.V3.BitmapTextNode _thirdBoxGrayPrizeTxt;
        public Monosyne.Scene.V3.BitmapTextNode _firstBoxTopWinnerAnimationtxtWinner;
        public Monosyne.Scene.V3.BitmapTextNode _secondBoxTopWinnerAnimationtxtWinner;
        public Monosyne.Scene.V3.BitmapTextNode _thirdBoxTopWinnerAnimationtxtWinner;
        public Monosyne.Scene.V3.TtfTextNode2 _firstBoxTopWinnerAnimationJackpotWinnerName;
        public Monosyne.Scene.V3.TtfTextNode2 _secondBoxTopWinnerAnimationJackpotWinnerName;
        public Monosyne.Scene.V3.TtfTextNode2 _thirdBoxTopWinnerAnimationJackpotWinnerName;
        #endregion
    }
}
