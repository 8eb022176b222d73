/*
 * Builds the animation sequences that play when the coin-grab feature ends and turns the grabbed
 * chips into a counted win. GetCoinGrabEndAnimation chains these steps as one series: sticky chips
 * and value labels are placed over the reels, lightning and spark effects run for each scored
 * icon, and the win counter climbs. After that the chip presenters are disposed and the end popup
 * and progress updates play. Scene nodes, the reel multiplier table, the bet manager and the
 * formatter are cached once in OnInitialize. The two game field presenters are shared state: they
 * are created while the chip-placing step is built and then used by the pay and dispose steps.
 */
using Autofac;
using EventBus.Events.Data;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Monosyne.Components;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using BRITEVEX.Machines.Contracts;
using BRITEVEX.AnimationActions;
using BRITEVEX.AnimationActions.EventBus;
using BRITEVEX.AnimationActions.Hierarchy;
using BRITEVEX.AnimationActions.StateMachine;
using BRITEVEX.AnimationActions.Text;
using BRITEVEX.Machines.Games.Game487.Slot.CoinGrab.Dto;
using BRITEVEX.Machines.Games.Game487.Slot.ChainReaction;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Networking.Model.Messages;
using BRITEVEX.Machines.Slotomania.Contracts;
using BRITEVEX.Machines.Slots.Components.JackpotMan;
using BRITEVEX.Machines.Slots.Components.ModifierProgress.Factories;
using BRITEVEX.Machines.Slots.Components.PersonalJackpots.DialogControllers;
using BRITEVEX.Machines.Slots.Components.PersonalJackpots.EventInfoType;
using BRITEVEX.Machines.Slots.Games.Common;
using BRITEVEX.Machines.Slots.Games.Common.ActionComponents.Factories;
using BRITEVEX.Machines.Slots.Games.Common.ActionComponents.JackpotMan;
using BRITEVEX.Machines.Slots.Games.Common.Actions;
using BRITEVEX.Machines.Slots.Games.Common.Actions.Builders;
using BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.CoinsGrabFeature;
using BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.Meters.TotalWinInFreeSpins;
using BRITEVEX.Machines.Slots.Games.Common.ComboPopupIntegration;
using BRITEVEX.Machines.Slots.Games.Common.EntryPoint;
using BRITEVEX.Machines.Slots.Games.Common.Features.Dto.Icons;
using BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent;
using BRITEVEX.Machines.Slots.Games.Common.GameFieldPresenter;
using BRITEVEX.Machines.Slots.Games.Common.GameFieldPresenter.Resource;
using BRITEVEX.Machines.Slots.Games.Common.ModifierProgress;
using BRITEVEX.Machines.Slots.Games.Common.ModifierProgress.Context;
using BRITEVEX.Machines.Slots.Games.Common.ResourceManagement_new;
using BRITEVEX.Machines.Slots.Games.Common.ResourceManagement_new.Actions;
using BRITEVEX.Machines.Slots.Games.Common.ResourceManagement_new.Intentions;
using BRITEVEX.Machines.Slots.Games.Common.ShowPopupComponent;
using BRITEVEX.Machines.Slots.Games.Common.TrillionaireWheel;
using BRITEVEX.Machines.Slots.Games.Common.TrillionaireWheel.Context;
using BRITEVEX.Machines.Slots.Images;
// using BRITEVEX.Machines.Slots.SM.Common.Hierarchy; (a namespace the program does not hold; nothing of it is used here)
using BRITEVEX.PersonalJackpots.API;
using SM.SegmentationEngine;
using SM.SegmentationEngine.Client.Api;
using BRITEVEX.TextValueFormatter;
using BRITEVEX.TextValueFormatter.Implementation.Container;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using BRITEVEX.Machines.Slots.Games.Common.Actions.Cameras;
using BRITEVEX.Machines.Slots.Games.Common.ViewContextDrivenFramePulse;
using BRITEVEX.AnimationActions.Cameras;
using BRITEVEX.Machines.Slots.Games.Common.Camera;
using BRITEVEX.Machines.Slots.Components.PersonalJackpots.Factories;
using BRITEVEX.Machines.Slots.Components.PersonalJackpots;
using BRITEVEX.Machines.Slots.Components.PersonalJackpots.JackpotWheel;
using BRITEVEX.Machines.Slots.Components.JackpotMan.Context;
using BRITEVEX.Machines.Slots.Components.PersonalJackpots.JackpotProgress.Context;

namespace BRITEVEX.Machines.Games.Game487.Slot.CoinGrab
{
    internal class HappyLionCrackItCoinsGrabFeatureActionSource : CoinsGrabFeatureActionSource
    {
        /// <summary>
        /// Shows the chip backs (gold or red) at icon positions; stays null until
        /// AddStickyChipsBeforeCrackers builds its action.
        /// </summary>
        private GameFieldPresenter _stickyIconPresenter;
        /// <summary>
        /// Shows the value labels at icon positions; like the sticky presenter, it is assigned only
        /// while AddStickyChipsBeforeCrackers is being built.
        /// </summary>
        private GameFieldPresenter _chipValueIconPresenter;
        private ContainerNode _chipValueFeatureHolder;
        private ContainerNode _stickyChipsFeatureHolder;
        /// <summary>
        /// Receives the background shadow animation node so that it draws inside the
        /// "anticipators_holder" container during the end sequence.
        /// </summary>
        private ContainerNode _fadeHolder;
        private BetManager BetManager;

        /// <summary>
        /// Per reel and icon multiplier table from the start game response, searched by
        /// GetMultipliers.
        /// </summary>
        private ScatterBucksReelInfo[] _scatterBucksReelInfos;
        /// <summary>
        /// Short-range number formatter used for the values printed on the chips.
        /// </summary>
        private RangeFormatContainer _formatter;
        /// <summary>
        /// Animated "win_amount" node that is switched between "show" and "play" while the win
        /// counter updates.
        /// </summary>
        private ControlNode _winAmountExplosionContainer;

        /// <summary>
        /// Initializes a new instance of the <see cref="HappyLionCrackItCoinsGrabFeatureActionSource"/> class.
        /// </summary>
        /// <param name="isJackpotDelayed">
        /// Инициализирует переменную isJackpotDelayed данного класса.
        /// </param>
        public HappyLionCrackItCoinsGrabFeatureActionSource(bool isJackpotDelayed = false)
            : base(isJackpotDelayed)
        {
        }

        /// <summary>
        /// Caches the scene nodes, reel multiplier info and bet manager that the builders below
        /// read, so it must run before any end animation is built.
        /// </summary>
        protected override void OnInitialize(IFeatureInitializeContext featureInitializeContext)
        {
            // Base initialization runs before the scene lookups below.
            base.OnInitialize(featureInitializeContext);
            _stickyChipsFeatureHolder = featureInitializeContext.RootScene.
                FindById<ContainerNode>("holder_sticky");
            _chipValueFeatureHolder = featureInitializeContext.RootScene.
                FindById<ContainerNode>("holder_feature");
            _fadeHolder = featureInitializeContext.RootScene.FindById<ContainerNode>("anticipators_holder");
            _scatterBucksReelInfos = featureInitializeContext.StartGameResponse.ScatterBucksReelInfos;
            _winAmountExplosionContainer = RootScene.BfSearch<ControlNode>("win_amount");
            this.BetManager = featureInitializeContext.BetManager;
            _formatter = new RangeFormatContainer(RangeFormatterInfoPresets.ShortRangeFormatterInfos);
        }

        /// <summary>
        /// Extends the base table of named animation builders with the grand jackpot set.
        /// Dictionary.Add throws if the base table already holds the same key.
        /// </summary>
        protected override Dictionary<string, Func<IFeatureBuilderViewInfo, IActionFeatureContext, AbstractIntervalAction>> FillAnimationSets()
        {
            var dto = base.FillAnimationSets();
            dto.Add("GrandJackpotSetId", GrandJackpotSetFunc);
            return dto;
        }

        /// <summary>
        /// Builds the grand jackpot reveal. It only returns real content when the jackpot is not
        /// delayed and the feature DTO has a positive grand amount. In every other case it returns
        /// a zero-length empty action, so callers can always run the result.
        /// </summary>
        private AbstractIntervalAction GrandJackpotSetFunc(IFeatureBuilderViewInfo featureBuilderViewInfo, IActionFeatureContext actionFeatureContext)
        {
            var featureDto = (HappyLionCrackItCoinsGrabFeatureDto)featureBuilderViewInfo.CurrentFeatureViewDto;
            var builder = SeriesActionBuilder.CreateActionBuilder();
            var winAmountText = WinAmountContainer.BfSearch<TextRendererNode>("numm_fs");

            // The running total starts at zero, so after the one addition the text shows exactly
            // the grand amount. For example, 250000 becomes "250,000" if the extension inserts
            // comma separators.
            double totalWinAmount = 0;
            if (!IsJackpotDelayed && featureDto.GrandJackpotWinAmount > 0)
            {
                var winAmount = featureDto.GrandJackpotWinAmount;
                totalWinAmount += winAmount;
                // The respin-completed text is hidden before the new amount is written into
                // "numm_fs".
                builder.Add(HideTextRespinCompleted(winAmountText, TextContainer));

                builder.Add(
                    new ChangeTextAction(
                        totalWinAmount.ToCommaSeparatedString(),
                        () => winAmountText,
                        false));

                // The popup is published through the slot event dispatcher with the grand amount
                // wrapped in a jackpot type. The index and game number are passed as fixed values.
                builder.Add(new ShowPopupAction(
                    "ReelsJackpotShowPopupEvent",
                    this.SlotEventDispatcher,
                    new PersonalJackpotShowPopupEventInfo(
                        4.ToString(),
                        new PersonalJackpotsType(featureDto.GrandJackpotWinAmount),
                        487),
                    true,
                    false));
                return builder.Build();
            }
            return new EmptyIntervalAction(0);
        }

        /// <summary>
        /// Builds the lightning flash for one icon. The position sets are checked in order: long
        /// first, then medium, and any position in neither set gets the short lightning.
        /// </summary>
        protected override SeriesActionBuilder GetFlashBuilder(
            ContainerNode finishScene,
            ReelLinePositionIconInfo dtoAnimationIcon)
        {
            var renderLightningLong = finishScene.BfSearch("lightning_anim_long").BfSearch<ControlNode>("render");
            var renderLightningMedium = finishScene.BfSearch("lightning_anim_medium").BfSearch<ControlNode>("render");
            var renderLightningShort = finishScene.BfSearch("lightning_anim_short").BfSearch<ControlNode>("render");
            var builder = SeriesActionBuilder.CreateActionBuilder();
            // Posts the "gamefield_2" state event when the flash starts, before the lightning
            // plays.
            builder.Add(new FuncIntervalAction(() =>
            {
                SetActualState(2);
            }));
            if (HappyLionCrackItConstants.LongLightningAnimationPositions.Contains(dtoAnimationIcon.Position))
            {
                // The lightning is reset to "default" before it waits on "show", so it replays
                // from the start even if it already played for an earlier icon.
                builder.Add(new ChangeStateAction(
                    "default",
                    () => renderLightningLong.StateMachine));
                builder.Add(new WaitAndChangeStateAction("show", "default", renderLightningLong));
            }
            else if (HappyLionCrackItConstants.MediumLightningAnimationPositions.Contains(dtoAnimationIcon.Position))
            {
                builder.Add(new ChangeStateAction(
                    "default",
                    () => renderLightningMedium.StateMachine));
                builder.Add(new WaitAndChangeStateAction("show", "default", renderLightningMedium));
            }
            else
            {
                builder.Add(new ChangeStateAction(
                    "default",
                    () => renderLightningShort.StateMachine));
                builder.Add(new WaitAndChangeStateAction("show", "default", renderLightningShort));
            }

            // The builder came from the series factory, so the cast back to the series type
            // matches the override's return type.
            return (SeriesActionBuilder)builder;
        }

        /// <summary>
        /// Creates the full end-of-feature sequence. The arguments are evaluated left to right, and
        /// AddStickyChipsBeforeCrackers assigns the two presenter fields during its call.
        /// GetFlowPayAnimation and DisposeGameFieldPresenters read those fields while they are
        /// built, so they must stay after it in this list. If the order changes, they will read
        /// null or stale presenters.
        /// </summary>
        public override AbstractIntervalAction GetCoinGrabEndAnimation(
            ContainerNode holder,
            ResourceReference resourceInfo,
            IActionFeatureContext actionFeatureContext,
            IFeatureBuilderViewInfo featureBuilderViewInfo,
            CoinsGrabFeatureDto dto,
            JackpotWin jackpotWin)
        {
          // The same shadow node is reparented into the fade holder, shown by the chip step and
          // hidden at the end of the pay step.
          var backgroundFadingAnimation = RootScene.BfSearch<ControlNode>("shadow_bg_anim");

            return new SeriesAction(
                new AddChildToHolderAction(holder, resourceInfo.Instance, true),
                new AddChildToHolderAction(_fadeHolder, backgroundFadingAnimation, true),
                RespinIndicatorComplete(false),
                StickyIconsAnimation(actionFeatureContext, dto, resourceInfo.ControlInstance),
                ShowCashLinkAnimation(dto, jackpotWin),
                AddStickyChipsBeforeCrackers(actionFeatureContext, featureBuilderViewInfo, backgroundFadingAnimation),
               GetFlowPayAnimation(jackpotWin, resourceInfo.ControlInstance, featureBuilderViewInfo),
               DisposeGameFieldPresenters(),
               UpdateTrillionaireWheelAction(),
               HideWinAmountPanel(),
                ShowCoingrabEndPopupAnimation(
                    featureBuilderViewInfo,
                    dto,
                    jackpotWin),
                UpdateJackpotStageProgress(),
                new DisposeResourceAction(resourceInfo));
        }

        /// <summary>
        /// Passes the delayed jackpot amount through unchanged.
        /// </summary>
        protected override double GetDelayedJackpotWinAmount(double delayedJackpotWinAmount)
        {
           return  delayedJackpotWinAmount;
        }

        /// <summary>
        /// Both presenters must already exist when this is called; their Dispose results are run
        /// one after the other as actions.
        /// </summary>
        private AbstractIntervalAction DisposeGameFieldPresenters()
        {
            return new SeriesAction(_stickyIconPresenter.Dispose(), _chipValueIconPresenter.Dispose());
        }

        /// <summary>
        /// Builds one parallel action that fades in the background and places a chip and its value
        /// label on every scored icon. An icon counts as scored only if it has a group-multiplier
        /// entry at its position whose multiplier is not -1. Icons without such an entry, or with
        /// -1, get no chip.
        /// </summary>
        private AbstractIntervalAction AddStickyChipsBeforeCrackers(
            IActionFeatureContext featureContext,
            IFeatureBuilderViewInfo featureBuilderViewInfo,
            ControlNode backgroundFadingAnimation)
        {
            var featureDto = (HappyLionCrackItCoinsGrabFeatureDto)featureBuilderViewInfo.CurrentFeatureViewDto;
            var builder = ParallelActionBuilder.CreateActionBuilder();

            builder.Add(
                new ChangeStateAction(
                    "show", 
                    () => backgroundFadingAnimation.StateMachine));
            // Creates both presenters here and stores them in fields so that the pay and dispose
            // steps can reuse the same instances.
            _stickyIconPresenter = InitGameFieldPresenter(featureBuilderViewInfo, featureContext, _stickyChipsFeatureHolder);
            _chipValueIconPresenter = InitGameFieldPresenter(featureBuilderViewInfo, featureContext, _chipValueFeatureHolder);
            var finishScene = featureBuilderViewInfo.GetResourceReferenceByPath("slot/popups/coinGrabFinish/scene.object");

            foreach (var iconLocation in featureDto.AnimationIcons)
            {
                if (featureDto.GroupIconsMultiplier.Where(gim => gim.Position == iconLocation.Position && gim.Multiplier != -1)
                    .Any())
                {
                    // Chip value = total bet × first reel multiplier + total bet × group
                    // multiplier. With a bet of 100, a reel multiplier of 2 and a group multiplier
                    // of 3, that is 200 + 300 = 500. GetMultipliers must find a matching reel
                    // entry for this to work.
                    double iconBaseValue = GetIconBaseValue() * GetMultipliers(iconLocation.ReelIndex, iconLocation.IconId).First();
                    double betValue = BetManager.TotalBet * featureDto.GroupIconsMultiplier.Where(gim => gim.Position == iconLocation.Position).First().Multiplier;
                    double value = iconBaseValue + betValue;

                    // Each position has its own named node in the finish scene, for example
                    // "chipValuePosition7", which holds one or more "txt_fastCash" labels.
                    string backAndTextPositionName = string.Format("chipValuePosition{0}", iconLocation.Position);

                    List<BitmapTextNode> chipNodes =
                        finishScene.Instance.BfSearch<ControlNode>(backAndTextPositionName).FindAllById<BitmapTextNode>("txt_fastCash");

                    string backName = HappyLionCrackItConstants.GoldIconsIds.Contains(iconLocation.IconId)
                        ? "gold_chip"
                        : "red_chip";

                    // These template nodes are hidden immediately while the action is being built,
                    // not when it runs; the presenters show them at the icon's location instead.
                    finishScene.Instance.BfSearch<ControlNode>(backName).Visible = false;
                    finishScene.Instance.BfSearch<ControlNode>(backAndTextPositionName).Visible = false;

                    builder.Add(
                        _stickyIconPresenter.Show(
                            backName,
                            iconLocation));
                    builder.Add(
                        _stickyIconPresenter.PlayAndWaitAll(
                            backName, 
                            "show"));
                    // Every label under the position node gets the same formatted value.
                    foreach (var chipNode in chipNodes)
                    {
                        builder.Add(new ChangeTextAction(_formatter.Format(value), () => chipNode));
                    }

                    builder.Add(
                        _chipValueIconPresenter.Show(
                            backAndTextPositionName,
                            iconLocation));
                    // The label animation depends on the jackpot tier of the icon id.
                    builder.Add(_chipValueIconPresenter.PlayAndWaitAll(backAndTextPositionName,
                         GetTextAniamtionNameByIconId(iconLocation.IconId)));

                }
            }
            return builder.Build();
        }

        /// <summary>
        /// Maps an icon id to a label animation. The mini, minor and major gold sets are checked in
        /// that order, so an id found in more than one set gets the first match. Any other id falls
        /// back to "showRed".
        /// </summary>
        private string GetTextAniamtionNameByIconId(int iconId)
        {
            if (HappyLionCrackItConstants.MiniGoldIconsIds.Contains(iconId))
            {
                return "showMini";
            }
            if (HappyLionCrackItConstants.MinorGoldIconsIds.Contains(iconId))
            {
                return "showMinor";
            }
            if (HappyLionCrackItConstants.MajorGoldIconsIds.Contains(iconId))
            {
                return "showMajor";
            }
            return "showRed";
        }

        /// <summary>
        /// Creates a presenter that places named nodes from the finish scene instance at reel
        /// positions inside the given holder. Init is called before the presenter is returned, so
        /// callers can use it straight away.
        /// </summary>
        private GameFieldPresenter InitGameFieldPresenter(IFeatureBuilderViewInfo featureBuilderViewInfo, IActionFeatureContext featureContext, ContainerNode featureHolder)
        {
            var finishScene = featureBuilderViewInfo.GetResourceReferenceByPath("slot/popups/coinGrabFinish/scene.object");
            var gameFieldPresenter = new GameFieldPresenter(
                new ByIconLocationPositionProvider(featureContext.PositionOnReelsDto),
                featureHolder,
                new ReferenceResourceProvider(
                finishScene.Instance));
            gameFieldPresenter.Init();
            return gameFieldPresenter;
        }

        /// <summary>
        /// Builds the pay-out sequence that visits the scored icons one by one. It uses the same
        /// rule and value formula as the chip step, and the running total grows with each icon
        /// visited. The counter shows jackpotWin.WinAmount plus the running total. When the grand
        /// jackpot is active and not delayed, the total starts from the grand amount; otherwise the
        /// respin text is hidden first and the explosion node is shown.
        /// </summary>
        private AbstractIntervalAction GetFlowPayAnimation(
           JackpotWin jackpotWin,
           ContainerNode finishScene,
           IFeatureBuilderViewInfo featureBuilderViewInfo)
        {
            var featureDto = (HappyLionCrackItCoinsGrabFeatureDto)featureBuilderViewInfo.CurrentFeatureViewDto;

            var backgroundFadingAnimation = RootScene.BfSearch<ControlNode>("shadow_bg_anim");
            // The builder is pre-sized to the icon count; its capacity does not limit how many
            // actions can be added.
            var builder = SeriesActionBuilder.CreateActionBuilder(featureDto.AnimationIcons.Count);
            var renderSparkAnimation = finishScene.BfSearch("spark_anim").BfSearch<ControlNode>("render");
            var soundLightnings = finishScene.GetAllChildByPattern<ControlNode>("sound_lightning_{0}", 0);
            var winAmountText = WinAmountContainer.BfSearch<TextRendererNode>("numm_fs");
            double totalWinAmount = 0;
            if (!IsJackpotDelayed && featureDto.GrandJackpotWinAmount > 0)
            {
                var winAmount = featureDto.GrandJackpotWinAmount;
                totalWinAmount += winAmount;
            }
            else
            {
                builder.Add(HideTextRespinCompleted(winAmountText, TextContainer));
                builder.Add(new ChangeStateAction("show", () => _winAmountExplosionContainer.StateMachine));
            }
            foreach (var iconLocation in featureDto.AnimationIcons)
            {
                if (featureDto.GroupIconsMultiplier.Any(gim => gim.Position == iconLocation.Position && gim.Multiplier != -1))
                {
                    var flashBuilder = GetFlashBuilder(finishScene, iconLocation);
                    double iconBaseValue = GetIconBaseValue() * GetMultipliers(iconLocation.ReelIndex, iconLocation.IconId).First();

                    double betValue = BetManager.TotalBet * featureDto.GroupIconsMultiplier.Where(gim => gim.Position == iconLocation.Position).First().Multiplier;
                    double value = iconBaseValue + betValue;
                    // Any position win flagged for a popup is also added to the total, whether or
                    // not the jackpot is delayed. For example, with a win of 1000, a first icon
                    // worth 500 and a second worth 300 plus a 200 popup win, the counter reads
                    // 1,500 and then 2,000.
                    totalWinAmount += value;

                    if (featureDto.PositionWins[iconLocation.Position].NeedShowPopup)
                    {
                        totalWinAmount += featureDto.PositionWins[iconLocation.Position].WinAmount;
                    }

                    // Keeps this iteration's total in its own local, so the lazy text action later
                    // shows the total as it stood at this icon and not the final total.
                    double currentPrizePoolText = totalWinAmount;

                    // Picks one of the "sound_lightning_N" nodes at random; Next's upper bound is
                    // exclusive, so any index from 0 to Count − 1 can come up.
                    var soundLightningNode = soundLightnings[Random.Next(0, soundLightnings.Count)];

                    var icon = finishScene.FindById<ControlNode>(GetNameByPosition(iconLocation, featureDto.PositionWins[iconLocation.Position]));

                    builder.Add(IconSparkAnimation(soundLightningNode, icon));

                    var animationBuilder = SeriesActionBuilder.CreateActionBuilder();

                    // The vibration and the jackpot popup are both skipped while the jackpot is
                    // delayed.
                    bool needShowPopup = !IsJackpotDelayed && featureDto.PositionWins[iconLocation.Position].NeedShowPopup;
                    if (needShowPopup)
                    {
                        animationBuilder.Add(
                           new PublishRequestAction<UnitSerializable>(
                               this.EventBusPublisher,
                               "Vibration",
                               "Vibrate",
                               new VibrateData
                               {
                                   VibrateType = 5
                               }));
                    }

                    animationBuilder.Add(flashBuilder.Build());
                    if (needShowPopup)
                    {
                        animationBuilder.Add(new ShowPopupAction(
                        "ReelsJackpotShowPopupEvent",
                        this.SlotEventDispatcher,
                        new PersonalJackpotShowPopupEventInfo(
                            featureDto.PositionWins[iconLocation.Position].PopupIndex.ToString(),
                            new PersonalJackpotsType(Math.Round(featureDto.PositionWins[iconLocation.Position].WinAmount)),
                            487),
                        true,
                        false));
                    }
                    // Gold icons use the "show_gold" spark and other icons use "show". The spark
                    // runs alongside the flash and popup, not after them.
                    if (HappyLionCrackItConstants.GoldIconsIds.Contains(iconLocation.IconId))
                    {
                        builder.Add(new ParallelInterval(animationBuilder.Build(),
                          new WaitAndChangeStateAction("show_gold","default", renderSparkAnimation)));
                    }
                    else
                    {
                        builder.Add(new ParallelInterval(animationBuilder.Build(),
                           new WaitAndChangeStateAction("show", "default", renderSparkAnimation)));
                    }
                        
                    var actionBuilderBeforeState = ParallelActionBuilder.CreateActionBuilder();
                    // The text action is created lazily, only when it runs.
                    actionBuilderBeforeState.Add(
                        new GCFriendlyLazyAction(
                            () => new ChangeTextAction(
                                (jackpotWin.WinAmount + currentPrizePoolText).ToCommaSeparatedString(),
                                () => winAmountText,
                                false)));
                    actionBuilderBeforeState.Add(
                        new ChangeStateAction(
                            "play", 
                            () => _winAmountExplosionContainer.StateMachine));
                    // The explosion node is put back to "show" before the text update and "play"
                    // run together, so it restarts for each icon.
                    builder.Add(
                        new ChangeStateAction(
                            "show",
                            () => _winAmountExplosionContainer.StateMachine));
                    builder.Add(actionBuilderBeforeState.Build());

                    builder.Add(
                        new ChangeStateAction(
                            "default",
                            () => icon.StateMachine));
                    // Both presenters hide this icon's chip and label together once its flash has
                    // finished.
                    var parallelHideBuilder = ParallelActionBuilder.CreateActionBuilder();
                    parallelHideBuilder.Add(_stickyIconPresenter.Hide(iconLocation));
                    parallelHideBuilder.Add(_chipValueIconPresenter.Hide(iconLocation));
                    builder.AppendBuilder(parallelHideBuilder);
                }
            }
            // After the last icon, the counter text is cleared, the background shadow fades out
            // and the explosion node returns to "show".
            builder.Add(new ChangeTextAction(string.Empty, () => winAmountText));
            builder.Add(new ChangeStateAction("hide",
                () => backgroundFadingAnimation.StateMachine));
            builder.Add(new ChangeStateAction("show",
                () => _winAmountExplosionContainer.StateMachine));

            return builder.Build();
        }
        /// <summary>
        /// Restarts the chosen sound node by setting it to "default" and then "play", and then
        /// switches the icon to its "show_lightning" state.
        /// </summary>
        private AbstractIntervalAction IconSparkAnimation(ControlNode soundLightning, ControlNode icon)
        {
            var builder = SeriesActionBuilder.CreateActionBuilder();

            builder.Add(new ChangeStateAction("default", () => soundLightning.StateMachine));
            builder.Add(new ChangeStateAction("play", () => soundLightning.StateMachine));
            builder.Add(new ChangeStateAction("show_lightning", () => icon.StateMachine));
            return builder.Build();
        }

        /// <summary>
        /// Posts an event named "gamefield_" followed by the id, such as "gamefield_2", to the
        /// "additionalElements" node.
        /// </summary>
        private void SetActualState(int id)
        {
            var stateName = string.Format("gamefield_{0}", id);
            RootScene.FindById<ControlNode>("additionalElements").PostStateMachineEvent(stateName);
        }

        /// <summary>
        /// The base value of each chip is the current total bet; the reel multiplier is applied by
        /// the caller.
        /// </summary>
        private double GetIconBaseValue()
        {
            return BetManager.TotalBet;
        }

        /// <summary>
        /// Linear search that returns the multiplier list of the first entry whose reel id and icon
        /// id both match. It returns null when no entry matches.
        /// </summary>
        private IReadOnlyList<double> GetMultipliers(int reelId, int iconId)
        {
            IReadOnlyList<double> multipliers = null;
            for (int i = 0; i < this._scatterBucksReelInfos.Length; i++)
            {
                if ((this._scatterBucksReelInfos[i].ReelId == reelId) &&
                    (this._scatterBucksReelInfos[i].IconId == iconId))
                {
                    multipliers = this._scatterBucksReelInfos[i].Multipliers;
                    break;
                }
            }
            return multipliers;
        }
    }
}
