/*
 * Builds the animation sequence that ends this game's coin-grab feature. It resets the free-spin
 * counters and labels each sticky coin with its value, which is the average bet times a per-icon
 * multiplier. It then plays a lightning strike on each coin while the win text climbs, and
 * finishes with end popups and an info-board event. OnInitialize must run before any returned
 * action plays, because the lambdas inside those actions read the scene nodes it stores.
 * StickyIconsAnimation and GetFlowPayAnimation use the same multiplier rule, so the coin labels
 * match the amounts added to the running total.
 */
namespace BRITEVEX.Machines.Games.Game502.Slot.CoinsGrab
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    using AnimationActions.Hierarchy;
    using AnimationActions.QuickAction;
    using AnimationActions.StateMachine;
    using AnimationActions.Text;
    using Machines.Slots.Components.Actions.SceneExtentionActions;
    using Machines.Slots.Games.Common.Actions;
    using Machines.Slots.Games.Common.Actions.Builders;
    using Machines.Slots.Games.Common.CashSlotComponents.CoinsGrabFeature;
    // using Machines.Slots.Games.Common.CashSlotComponents.CoinsGrabFeature.PickFeature; (a namespace the program does not hold; nothing of it is used here)
    using Machines.Slots.Games.Common.Features.Dto;
    using Machines.Slots.Games.Common.Features.Dto.Icons;
    using Machines.Slots.Games.Common.Features.FeatureEvent;
    using Machines.Slots.Games.Common.ResourceManagement_new;
    using Machines.Slots.Games.Common.ResourceManagement_new.Actions;
    // using Machines.Slots.Games.Common.SlotGameView; (a namespace the program does not hold; nothing of it is used here)
    using Machines.Networking.Model;
    using Monosyne.Actions;
    using Monosyne.Actions.Interval;
    using Monosyne.Fsm;
    using Monosyne.Scene.V3;
    using global::ReelsEngine.BaseGame;
    using SlotEventDispatcher;
    // using SlotEventDispatcher.DataObjects; (a namespace the program does not hold; nothing of it is used here)
    using SlotEventDispatcher.EventData;
    using TextValueFormatter.Implementation.Container;
    using XLog;
    using Monosyne.Ext;
    using Monosyne.Ext.Utils;
    using AnimationActions;

    /// <summary>
    /// Image name explanations:
    /// Due to unclear image naming there are few words always used to name items, including:
    /// anim - stands for animated version of image.
    /// sound - stands for explosions.
    /// lightning - refers to lightning where you can see on the images.
    /// spark - refers to spark that appears after explosions.
    /// 
    /// _control node - minimal required hierarchy is: control node + (statemachine) + render node 
    /// _render node - contains image
    /// _animation - if is added after _control node, then statemachine will be used with default, play and show states, else - some image animation will be used.
    /// </summary>
    internal class SweetToothCoinsGrabFeatureActionSource : CoinsGrabFeatureActionSource
    {
        /// <summary>
        /// Bar found by the id "CGpanel" in OnInitialize. ShowWinAmountPanel, HideWinAmountPanel
        /// and AnimateIcon move it between its default, static and animated states.
        /// </summary>
        protected ControlNode WinAmountContainerBar;

        int grandJackpotProgress = 15;

        /// <summary>
        /// Animated left counter under "free_spin_anim". RespinIndicatorComplete sets it to "0" and
        /// GetSideTextsAnimation sets it to the spin count.
        /// </summary>
        AbstractNode leftTextNode;

        /// <summary>
        /// Animated right counter, written together with leftTextNode.
        /// </summary>
        AbstractNode rightTextNode;

        /// <summary>
        /// Static left counter under "free_spin", always written in the same actions as the
        /// animated counters so both pairs show the same number.
        /// </summary>
        AbstractNode fsCounterLeft;

        /// <summary>
        /// Static right counter, paired with fsCounterLeft.
        /// </summary>
        AbstractNode fsCounterRight;

        /// <summary>
        /// Container found under messenger. It is switched to "fs_many" both when the counters are
        /// shown and when they are reset.
        /// </summary>
        ControlNode freeSpinsContainer;

        /// <summary>
        /// The "explosion" node found in the root scene. Both free-spin containers are searched
        /// beneath it, so it must be found first.
        /// </summary>
        ControlNode messenger;

        /// <summary>
        /// Container of the animated counter pair, also set to "fs_many" alongside
        /// freeSpinsContainer.
        /// </summary>
        ControlNode animFreeSpinsContainer;
        static readonly XLog.Logger Logger = XLog.LogManager.Default.GetLogger("SweetToothCoinsGrabFeatureActionSource");

        /// <summary>
        /// Text written into all four counters when respins are reported complete.
        /// </summary>
        const string ValueOnEnd = "0";

        /// <summary>
        /// Contains actual state of bar under window amount animations. May contain 
        /// static and dynamic state.
        /// </summary>
        const string WinAmountContainerBarId = "CGpanel";

        /// <summary>
        /// Set on the bar right after the static state for each coin, so the bar enters this state
        /// again once per coin.
        /// </summary>
        const string WinAmountContainerAnimState = "animCGpanel";

        /// <summary>
        /// Bar state used when the panel is shown and as the step before the animated state on each
        /// coin.
        /// </summary>
        const string WinAmountContainerStaticState = "staticCGpanel";

        /// <summary>
        /// Topic under which ShowInfoBoard publishes its event.
        /// </summary>
        const string SweetToothFactoryTopicId = "SweetToothFactoryTopic";

        /// <summary>
        /// Event id published with SweetToothFactoryTopicId by ShowInfoBoard.
        /// </summary>
        const string SweetToothShowInfoBoardEventId = "SweetToothShowInfoBoardEvent";

        /// <summary>
        /// Taken from the start-game response in OnInitialize and passed to the values calculator
        /// for icons that are not one of the two multiplier icons.
        /// </summary>
        ScatterBucksReelInfo[] _scatterBucksReelInfos;

        // Need for counting magnitude * averrage bet. 
        // In game 501 doesn't have magnitude, but has stickyicon, 
        // where getting bonus money using averrage bet * number of stickies.
        // Game 502 has magnitude, and this object helps to handle it.
        readonly SweetToothValuesCalculator _valuesCalculator;

        /// <summary>
        /// Formats the coin values written onto the sticky-icon text labels.
        /// </summary>
        readonly RangeFormatContainer _simpleRangeFormatContainer;

        /// <summary>
        /// The flag goes to the base class. It is read back as IsJackpotDelayed in SelectWinType,
        /// where true skips the grand jackpot flow.
        /// </summary>
        public SweetToothCoinsGrabFeatureActionSource(bool isJackpotDelayed = false)
            : base(isJackpotDelayed)
        {
            _valuesCalculator = new SweetToothValuesCalculator();
            _simpleRangeFormatContainer = new ShortRangeFormatContainer();
        }

        /// <summary>
        /// The resource instance is added to the holder first, because the later steps look up
        /// nodes inside its control instance. It is disposed last, after every step that uses those
        /// nodes. Each step's action is built when this method is called, so anything a step does
        /// while building (such as StickyIconsAnimation writing labels) happens before the series
        /// starts.
        /// </summary>
        public override AbstractIntervalAction GetCoinGrabEndAnimation(
            ContainerNode holder,
            ResourceReference resourceInfo,
            IActionFeatureContext actionFeatureContext,
            IFeatureBuilderViewInfo featureBuilderViewInfo,
            CoinsGrabFeatureDto dto,
            JackpotWin jackpotWin)
        {
            // Order of the steps: counters reset, coins placed, cash link shown, coins paid out
            // with lightning, wheel updated, panel hidden, popups shown, then jackpot stage
            // progress.
            return new SeriesAction(
                new AddChildToHolderAction(holder, resourceInfo.Instance, true),
                RespinIndicatorComplete(),
                StickyIconsAnimation(actionFeatureContext, dto, resourceInfo.ControlInstance),
                ShowCashLinkAnimation(dto, jackpotWin),
                GetFlowPayAnimation(jackpotWin, dto, (ContainerNode)resourceInfo.ControlInstance),
                UpdateTrillionaireWheelAction(),
                HideWinAmountPanel(),
                ShowCoingrabEndPopupsAnimation(featureBuilderViewInfo, dto, jackpotWin),
                UpdateJackpotStageProgress(),
                new DisposeResourceAction(resourceInfo));
        }

        /// <summary>
        /// The base initialization runs first. After that, the reel infos are stored and the scene
        /// nodes that the animation lambdas read later are looked up.
        /// </summary>
        protected override void OnInitialize(IFeatureInitializeContext featureInitializeContext)
        {
            base.OnInitialize(featureInitializeContext);
            _scatterBucksReelInfos = featureInitializeContext.StartGameResponse.ScatterBucksReelInfos;
            ContainerNode scene = featureInitializeContext.RootScene;

            // Breadth-first search from the root scene. The two containers below are searched only
            // within this node.
            messenger = scene.BfSearch<ControlNode>("explosion");
            freeSpinsContainer = messenger.BfSearch<ControlNode>("free_spin");
            animFreeSpinsContainer = messenger.BfSearch<ControlNode>("free_spin_anim");

            // Counter nodes are looked up by id inside their own containers, not from the root
            // scene.
            leftTextNode = animFreeSpinsContainer.FindById<AbstractNode>("numm_fs_anim_left");
            rightTextNode = animFreeSpinsContainer.FindById<AbstractNode>("numm_fs_anim_right");

            fsCounterLeft = freeSpinsContainer.FindById<AbstractNode>("numm_fs_static_left");
            fsCounterRight = freeSpinsContainer.FindById<AbstractNode>("numm_fs_static_right");

            // Looked up from the root scene by WinAmountContainerBarId.
            WinAmountContainerBar = scene.BfSearch<ControlNode>(WinAmountContainerBarId);
        }

        #region Feature Animation / FillAnimationSets

        /// <summary>
        /// Adds an "Update Set" entry that resets the counters. Dictionary.Add throws if the base
        /// sets already contain that key.
        /// </summary>
        protected override Dictionary<string, Func<IFeatureBuilderViewInfo, IActionFeatureContext, AbstractIntervalAction>> FillAnimationSets()
        {
            var coinGrabSets = base.FillAnimationSets();
            coinGrabSets.Add("Update Set", UpdateCounterAnimationFunc);
            return coinGrabSets;
        }

        protected override AbstractIntervalAction IntroSetFunc(IFeatureBuilderViewInfo featureBuilderViewInfo, IActionFeatureContext actionFeatureContext)
        {
            // The intro shows the free-spin counters with a count of 3. The parallel builder holds
            // only this one action.
            IActionBuilder actionBuilder = ParallelActionBuilder.CreateActionBuilder();
            actionBuilder.Add(GetSideTextsAnimation(3));
            return actionBuilder.Build();
        }

        protected override AbstractIntervalAction RespinIndicatorComplete(bool wasCompleted = false)
        {
            // When already completed, a zero-length empty action is returned so callers can still
            // place it in a series.
            if (wasCompleted)
            {
                return new EmptyIntervalAction(0f);
            }

            // Writes "0" into all four counters and returns both counter containers to "fs_many".
            return new SeriesAction(
                new ChangeTextAction(ValueOnEnd, () => leftTextNode, true),
                new ChangeTextAction(ValueOnEnd, () => rightTextNode, true),
                new ChangeTextAction(ValueOnEnd, () => fsCounterLeft, true),
                new ChangeTextAction(ValueOnEnd, () => fsCounterRight, true),
                new ChangeStateAction("fs_many", () => freeSpinsContainer.StateMachine, false),
                new ChangeStateAction("fs_many", () => animFreeSpinsContainer.StateMachine, false));
        }

        #endregion

        #region Feature Animation / Implementation of protected methods

        protected override AbstractIntervalAction StickyIconsAnimation(IActionFeatureContext actionFeatureContext, CoinsGrabFeatureDto dto, ControlNode finishScene)
        {
            // The cast assumes the DTO is always the game-specific type. A different DTO type
            // makes the cast throw.
            var special = (SweetToothCoinsGrabFeatureDto)dto;
            List<ControlNode> animatedIcons = new List<ControlNode>(dto.AnimationIcons.Count);

            // One series per coin is added here, and all of them run in parallel after the finish
            // scene is shown.
            var stickies = ParallelActionBuilder.CreateActionBuilder(dto.AnimationIcons.Count);

            foreach (ReelLinePositionIconInfo icon in dto.AnimationIcons)
            {
                int reelIndex = icon.ReelIndex;
                int lineIndex = icon.LineIndex;

                // Icon and label are found by names built from the icon's reel and line indices.
                ControlNode stickyIcon = finishScene.FindById<ControlNode>(GetNameByPosition(icon));
                BitmapTextNode textNode = finishScene.FindById<BitmapTextNode>(GetTextNodeNameByPosition(icon));

                int multiplier;

                // The two multiplier icons use the DTO's TotalMultiplier. Every other icon uses
                // the first value the calculator returns for its icon id, and First throws if that
                // sequence is empty.
                if (icon.IconId == (int)MultipliersIds.TenMultipliers || icon.IconId == (int)MultipliersIds.FiftyMultipliers)
                {
                    multiplier = special.TotalMultiplier;
                }
                else
                {
                    multiplier = (int)_valuesCalculator.GetMultiplier(0, icon.IconId, _scatterBucksReelInfos).First();
                }

                // A zero multiplier is raised to 1, so a coin is never labelled as worth nothing.
                if (multiplier == 0)
                {
                    multiplier = 1;
                }

                // Example: AverageBet 2.5 with multiplier 4 gives 10. With multiplier 0, which
                // becomes 1, it gives 2.5.
                var value = special.AverageBet * multiplier;

                Logger.Log(LogLevel.DEBUG,
                    $"Chips value in StickyIconsAnimation()," +
                    $" IconId = {icon.IconId}; Icon value = {value}; AverageBet = {special.AverageBet}; Multiplier = {multiplier}");

                // The label is changed immediately while the action is being built, not when the
                // series plays.
                textNode.ChangeText(_simpleRangeFormatContainer.Format(value));

                animatedIcons.Add(stickyIcon);

                // Each coin is reset to "default" and then moved to its reel and line position.
                // The foreach variable gives each lambda its own stickyIcon.
                stickies.Add(new SeriesAction(
                    new ChangeStateAction("default", () => stickyIcon.StateMachine, false),
                    new ChangePositionOnReelAction(actionFeatureContext.PositionOnReelsDto.GetPositionOnReelsEngineDto(icon.GameFieldIndex), reelIndex, lineIndex, () => stickyIcon, false)));
            }

            // Order: the finish scene is shown, all coins are placed in parallel, then every
            // placed coin is set to "static" together.
            return new SeriesAction(
                new ChangeStateAction("show", () => finishScene.StateMachine, false),
                stickies.Build(),
                new ChangeAllItemToStateAction(
                    animatedIcons.ToArray(),
                    ParallelActionBuilder.CreateActionBuilder(),
                    "static",
                    false));
        }

        protected virtual string GetTextNodeNameByPosition(ReelLinePositionIconInfo iconInfo)
        {
            // Example: ReelIndex 2 and LineIndex 1 give "txt_reel2_line1".
            return $"txt_reel{iconInfo.ReelIndex}_line{iconInfo.LineIndex}";
        }

        protected override AbstractIntervalAction GetFlowPayAnimation(JackpotWin jackpotWin, CoinsGrabFeatureDto dto, ContainerNode finishScene)
        {
            var special = (SweetToothCoinsGrabFeatureDto)dto;
            // lightningFlow is the main series. It runs the panel display, the win-type step, then
            // one lightning-and-count step per coin, and finally clears the text.
            var lightningFlow = SeriesActionBuilder.CreateActionBuilder(dto.AnimationIcons.Count);
            lightningFlow.Add(ShowWinAmountPanel());
            var soundsLightning = finishScene.BfSearch("spark_anim").BfSearch<ControlNode>("render");
            // The finish scene must hold at least one node matching this pattern, because a
            // lightning node is picked from the list for each coin.
            var lightnings = finishScene.GetAllChildByPattern<ControlNode>("sound_lightning_{0}").ToList();

            var winAmountText = WinAmountContainer.BfSearch<TextRendererNode>("numm_fs");
            // Running total that SelectWinType and ShowOtherJackpotPopups can increase through the
            // ref parameter, for example by the blast win amount.
            double actualWinAmount = 0;
            double jackpotWinAmount = special.DelayedJackpotWinAmount;

            GetValueAndAddLightning(lightningFlow, dto, ref actualWinAmount, winAmountText, jackpotWin);
            // The displayed running total starts from the delayed jackpot amount plus whatever the
            // win-type step added.
            jackpotWinAmount += actualWinAmount;

            var magnitudeActions = ParallelActionBuilder.CreateActionBuilder();
            // The first text update shows the total before any coin is paid. It switches the
            // container to "play" without waiting.
            magnitudeActions.Add(CreateTextAnimation(false, jackpotWin, winAmountText, jackpotWinAmount));

            for (int i = 0; i < dto.AnimationIcons.Count; i++)
            {
                int iconMultiplier;

                // Same multiplier rule as StickyIconsAnimation, so the amounts added here equal
                // the values on the coin labels.
                if (dto.AnimationIcons[i].IconId == (int)MultipliersIds.TenMultipliers ||
                    dto.AnimationIcons[i].IconId == (int)MultipliersIds.FiftyMultipliers)
                {
                    iconMultiplier = special.TotalMultiplier;
                }
                else
                {
                    iconMultiplier = (int)_valuesCalculator.GetMultiplier(0, dto.AnimationIcons[i].IconId, _scatterBucksReelInfos).First();
                }

                if (iconMultiplier == 0)
                {
                    iconMultiplier = 1;
                }

                double sumOfIconMultipliers = special.AverageBet * iconMultiplier;

                actualWinAmount += sumOfIconMultipliers;
                // Example: starting total 100, AverageBet 5, and coin multipliers 2 and then 0
                // (raised to 1). The text then shows WinAmount + 100, then WinAmount + 110, then
                // WinAmount + 115.
                jackpotWinAmount += sumOfIconMultipliers;

                // Random.Next excludes its upper bound, so any of the matching lightning nodes can
                // be picked, including the same one twice in a row.
                var lightning = lightnings[Random.Next(0, lightnings.Count)];
                var icon = finishScene.FindById<ControlNode>(GetNameByPosition(dto.AnimationIcons[i]));
                // On the last coin, the text action waits for the container's "play" state instead
                // of setting it, so the flow holds until that animation ends.
                var isLastIcon = i == dto.AnimationIcons.Count - 1;

                // Lightning strikes the coin before its flash and text update run.
                lightningFlow.Add(CreateLightningAnimation(lightning, icon));
                var iterationBuilder = GetFlashBuilder(finishScene, dto.AnimationIcons[i]);

                magnitudeActions.Add(iterationBuilder.Build());
                magnitudeActions.Add(CreateTextAnimation(isLastIcon, jackpotWin, winAmountText, jackpotWinAmount));

                // magnitudeActions is built inside AnimateIcon and then replaced with a fresh
                // builder, so each coin's parallel step holds only its own text and flash actions.
                AnimateIcon(lightningFlow, magnitudeActions, soundsLightning, icon);
                magnitudeActions = ParallelActionBuilder.CreateActionBuilder();
            }

            // After the last coin, the win text is cleared.
            lightningFlow.Add(new ChangeTextAction(
                string.Empty,
                () => winAmountText,
                false));

            // The panel is shown in parallel with the main series, which also begins by showing
            // the panel.
            var parallelFlow = ParallelActionBuilder.CreateActionBuilder();

            parallelFlow.Add(ShowWinAmountPanel());
            parallelFlow.AppendBuilder(lightningFlow);

            return parallelFlow.Build();
        }

        #endregion

        // Part of protected methods
        protected override AbstractIntervalAction ShowWinAmountPanel()
        {
            // After a delay of 150, the bar moves to its static state and the text container to
            // "rs_finish".
            return new QuickSeriesAction(
                new DelayAction(150),
                new ChangeStateAction(WinAmountContainerStaticState, () => WinAmountContainerBar.StateMachine, false),
                new ChangeStateAction("rs_finish", () => TextContainer.StateMachine, false));
        }

        protected override AbstractIntervalAction HideWinAmountPanel()
        {
            // Returns the bar to "default". This runs after the payout steps and before the end
            // popups.
            return new ChangeStateAction("default", () => WinAmountContainerBar.StateMachine, false);
        }

        #region Private methods
        // Each icon animation has this hierarchy of containers -> icon control node + render node + state machine       
        //      (render)--->(state machine)                             
        //        /                  \ 
        // (icon control node)-(render node) 
        // state machine contains default, play, show states
        // Where 'play' state for render node is loop animation, which will be stopped when icon control node gets 'show' state.
        private void GetValueAndAddLightning(IActionBuilder lightningFlow, CoinsGrabFeatureDto dto, ref double prizePoolText, TextRendererNode winAmountText, JackpotWin jackpotWin)
        {
            // The win-type step comes first. The container is then shown, and the other jackpot
            // popups come last and may still add to prizePoolText.
            SelectWinType(dto, ref prizePoolText, lightningFlow, winAmountText, jackpotWin);
            lightningFlow.Add(new ChangeStateAction("show", () => WinAmountContainer.StateMachine, false));

            lightningFlow.Add(ShowOtherJackpotPopups(dto, this.SlotEventDispatcher, winAmountText, WinAmountContainer, ref prizePoolText));
        }

        private AbstractIntervalAction GetSideTextsAnimation(int numbersToDisplay)
        {
            // Shows the messenger, writes the same count into all four counters, then switches the
            // messenger to "showCG" and both containers to "fs_many".
            return new SeriesAction(
                new ChangeStateAction("show", () => messenger.StateMachine, false),
                new ChangeTextAction(numbersToDisplay.ToString(), () => leftTextNode, true),
                new ChangeTextAction(numbersToDisplay.ToString(), () => rightTextNode, true),
                new ChangeTextAction(numbersToDisplay.ToString(), () => fsCounterLeft, true),
                new ChangeTextAction(numbersToDisplay.ToString(), () => fsCounterRight, true),
                new ChangeStateAction("showCG", () => messenger.StateMachine, false),
                new ChangeStateAction("fs_many", () => freeSpinsContainer.StateMachine, false),
                new ChangeStateAction("fs_many", () => animFreeSpinsContainer.StateMachine, false));
        }

        //  Part of one function. Decides which type of win displays.
        private void SelectWinType(CoinsGrabFeatureDto dto, ref double prizePoolText, IActionBuilder lightningFlow, TextRendererNode winAmountText, JackpotWin jackpotWin)
        {
            // The grand jackpot flow is used only when the jackpot is not delayed and its amount
            // is positive. Otherwise a cash link shows the jackpot amount, and a positive blast
            // amount is added to the total and shown. If neither applies, nothing is added.
            if (!IsJackpotDelayed && dto.GrandJackpotWinAmount > 0)
            {
                UpdateJackpotInfo(dto, ref prizePoolText, lightningFlow, winAmountText);
            }
            else
            {
                if (dto.IsCashLink)
                {
                    // Lazy, so jackpotWin.WinAmount is read when the action runs. This branch does
                    // not add to prizePoolText.
                    lightningFlow.Add(new GCFriendlyLazyAction(() => new ChangeTextAction(jackpotWin.WinAmount.ToCommaSeparatedString(), () => winAmountText, false)));
                    lightningFlow.Add(new WaitStateAction("play", () => WinAmountContainer.StateMachine));
                }
                else
                {
                    if (dto.BlastWinAmount > 0)
                    {
                        // Only this branch adds to the running total here, so later coin updates
                        // include the blast amount.
                        prizePoolText += dto.BlastWinAmount;
                        lightningFlow.Add(new ChangeTextAction(
                            dto.BlastWinAmount.ToCommaSeparatedString(),
                            () => winAmountText,
                            false));
                    }
                }
            }
        }

        private AbstractIntervalAction CreateTextAnimation(
            bool shouldWaitWinAmountContainerAnimation,
            JackpotWin jackpotWin,
            TextRendererNode winAmountText,
            double currentPrizePoolText)
        {
            // Each text step waits a delay of 200 before showing the new amount.
            var actionBuilder = SeriesActionBuilder.CreateActionBuilder();
            actionBuilder.Add(new DelayAction(200));
            // The running total is fixed when this action is built, because the double is passed
            // by value. jackpotWin.WinAmount is read lazily when the action runs.
            actionBuilder.Add(new GCFriendlyLazyAction(
                () =>
                    new ChangeTextAction(
                        (jackpotWin.WinAmount + currentPrizePoolText).ToCommaSeparatedString(),
                        () => winAmountText,
                        false)));

            // Waiting on "play" holds the series until the container animation ends. Setting
            // "play" lets the series continue at once.
            if (shouldWaitWinAmountContainerAnimation)
            {
                actionBuilder.Add(new WaitStateAction("play", () => WinAmountContainer.StateMachine));
            }
            else
            {
                actionBuilder.Add(new ChangeStateAction("play", () => WinAmountContainer.StateMachine, false));
            }

            return actionBuilder.Build();
        }

        private AbstractIntervalAction CreateLightningAnimation(ControlNode soundLightning, ControlNode icon)
        {
            var actions = SeriesActionBuilder.CreateActionBuilder();
            // The lightning is reset before it plays because the same node can be picked for
            // consecutive coins.
            actions.Add(new ChangeStateAction("default", () => soundLightning.StateMachine, false)); // reset to initial
            actions.Add(new ChangeStateAction("play", () => soundLightning.StateMachine, false)); // lightning animation
            actions.Add(new ChangeStateAction("show_lightning", () => icon.StateMachine, false)); // icon animation

            return actions.Build();
        }

        private void AnimateIcon(IActionBuilder lightningFlow, IActionBuilder iterationBuilder, ControlNode renderSpark, ControlNode icon)
        {
            // The per-coin text and flash actions are built here and played alongside the spark,
            // which goes to "show" and then back to "default".
            lightningFlow.Add(new ParallelInterval(
                iterationBuilder.Build(),
                new WaitAndChangeStateAction("show", "default", renderSpark, true)));
            // After the spark, the coin returns to "default". The bar is then set to static and
            // back to animated to start its animation again for this coin.
            lightningFlow.Add(new ChangeStateAction("default", () => icon.StateMachine, false));
            lightningFlow.Add(new ChangeStateAction(WinAmountContainerStaticState, () => WinAmountContainerBar.StateMachine, false));
            lightningFlow.Add(new ChangeStateAction(WinAmountContainerAnimState, () => WinAmountContainerBar.StateMachine, false));
        }

        private void UpdateJackpotInfo(
            CoinsGrabFeatureDto dto,
            ref double prizePoolText,
            IActionBuilder lightningFlow, TextRendererNode winAmountText)
        {
            // No prize pool is added, so prizePoolText is unchanged and the grand jackpot flow
            // gets 0 for it.
            int prizePoolAmount = 0; // Sweet tooth not have prizePool 

            prizePoolText = prizePoolText + prizePoolAmount;
            lightningFlow.Add(GrandJackpotWinFlow(
                dto.GrandJackpotWinAmount,
                prizePoolAmount,
                winAmountText,
                GetGrandJackpotId(dto)));
        }

        private AbstractIntervalAction ShowCoingrabEndPopupsAnimation(IFeatureBuilderViewInfo featureBuilderViewInfo, CoinsGrabFeatureDto dto, JackpotWin jackpotWin)
        {
            // The end popup is built lazily, so TotalWinAmount is read when it plays. The info
            // board then runs. The container is reset only after the delay, and the total win is
            // added and the logo reset last.
            return new SeriesAction(
                new GCFriendlyLazyAction(() => ShowEndPopupAction(jackpotWin.TotalWinAmount, featureBuilderViewInfo, dto)),
                new GCFriendlyLazyAction(ShowInfoBoard),
                new DelayAction(200), // await while big window hide animation finish
                new ChangeStateAction("default", () => WinAmountContainer.StateMachine, false),
                AddTotalWinAmount(dto, jackpotWin),
                SetLogoBaseGameState("default"));
        }

        private AbstractIntervalAction ShowInfoBoard()
        {
            // The same WaitAction instance is passed to subscribers in the event data and then run
            // by this series. How long the series holds depends on what is done with that
            // instance.
            var wait = new WaitAction { Skip = true };
            return SeriesActionBuilder.CreateActionBuilder()
                .AddAction(new FuncIntervalAction(() =>
                {
                    EventBusPublisher.Publish(SweetToothFactoryTopicId, SweetToothShowInfoBoardEventId, new WaitActionAndData(null, wait));
                }, true))
                .AddAction(wait).Build();
        }

        private AbstractIntervalAction UpdateCounterAnimationFunc(IFeatureBuilderViewInfo featureBuilderViewInfo, IActionFeatureContext actionFeatureContext)
        {
            // Ignores both arguments. It is registered as "Update Set" and returns the counter
            // reset used at completion.
            return RespinIndicatorComplete();
        }
        #endregion
    }
}
