/*
 * Builds the end-of-feature animation for a coin grab round on a slot with several game fields, as
 * one chain of interval actions. The chain plays over a finish scene and over a second tally scene
 * shown under the meter. GetCoinGrabEndAnimation first resolves the tally resource, then joins the
 * steps in order: the respin-indicator finish, the move of each sticky icon onto its reel
 * position, the payout flow and the end popup. The payout flow walks the won icons of up to four
 * game fields in rounds, one icon per field per round. Each icon adds its bet-based value and any
 * jackpot to a running total, and that total drives a counter animation. Jackpot entries in the
 * dto are read during those rounds and then consumed when the popups are built, so both steps
 * depend on the same per-round order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using BRITEVEX.AnimationActions;
using BRITEVEX.AnimationActions.Hierarchy;
using BRITEVEX.AnimationActions.QuickAction;
using BRITEVEX.AnimationActions.StateMachine;
using BRITEVEX.AnimationActions.Text;
using BRITEVEX.AnimationActions.Visual;
using BRITEVEX.Machines.Games.Game520.Slot.CoinGrab.Jackpot;
using BRITEVEX.Machines.Games.Game520.Slot.Popup.CoinGrabWinPopup;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Components.Actions.SceneExtentionActions;
using BRITEVEX.Machines.Slots.Games.Common.Actions;
using BRITEVEX.Machines.Slots.Games.Common.Actions.Builders;
using BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.CoinsGrabFeature;
using BRITEVEX.Machines.Slots.Games.Common.Features.Dto;
using BRITEVEX.Machines.Slots.Games.Common.Features.Dto.Icons;
using BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent;
using BRITEVEX.Machines.Slots.Games.Common.GameFieldPresenter;
using BRITEVEX.Machines.Slots.Games.Common.ResourceManagement_new;
using BRITEVEX.Machines.Slots.Games.Common.ResourceManagement_new.Actions;
using BRITEVEX.Machines.Slots.Games.Common.ShowPopupComponent;
using BRITEVEX.Machines.Slots.Presenter;
using BRITEVEX.TextValueFormatter;
using BRITEVEX.TextValueFormatter.Implementation;
using BRITEVEX.TextValueFormatter.Implementation.Container;
using BRITEVEX.TextValueFormatter.Implementation.Rounding;
using BRITEVEX.TextValueFormatter.Implementation.Wrapper;

namespace BRITEVEX.Machines.Games.Game520.Slot.CoinGrab
{
    internal class GrandSumoCoinGrabFeatureActionSource : CoinsGrabFeatureActionSource
    {
        /// <summary>
        /// Length passed to each counter animation that runs the win text from one round's start
        /// total to its end total.
        /// </summary>
        private const int _changeTextDuration = 900;
        private readonly ISlotComponents520Configuration _configuration;

        private GameFieldPresenter _stickyIconPresenter;
        private GameFieldPresenter _chipValueIconPresenter;

        private ControlNode _explosionRight;
        private AbstractNode _textBoxRight;

        // Coin holder
        private ContainerNode _coinHolder;
        private BetManager BetManager;

        /// <summary>
        /// Reel infos taken from the start-game response in OnInitialize; GetMultipliers searches
        /// them by reel id and icon id to price each won icon.
        /// </summary>
        private ScatterBucksReelInfo[] _scatterBucksReelInfos;
        /// <summary>
        /// Formats each icon's base amount for the text on the spark render nodes; built once in
        /// OnInitialize from the default range presets.
        /// </summary>
        private RangeFormatContainer _formatter;
        /// <summary>
        /// Tally scene resource, set at the start of GetCoinGrabEndAnimation. StickyIconsAnimation
        /// and AnimateEngineSticky read it while building, so they must run after it is set.
        /// </summary>
        private ResourceReference _resourceUnderMeterInfo;
        /// <summary>
        /// Per-round count of the jackpot entries of each type already read by AnimateEngineSticky;
        /// SparkAnimationToBuilder clears it at the start of every round.
        /// </summary>
        private readonly Dictionary<GrandSumoJackpotType, int> _jackpotsReadThisRound = new Dictionary<GrandSumoJackpotType, int>();

        /// <summary>
        /// isJackpotDelayed goes to the base class; GetFlowPayAnimation reads it back as
        /// IsJackpotDelayed to decide whether grand jackpot flows are added.
        /// </summary>
        public GrandSumoCoinGrabFeatureActionSource(ISlotComponents520Configuration configuration, bool isJackpotDelayed = false) : base(isJackpotDelayed)
        {
            _configuration = configuration;
        }

        /// <summary>
        /// Looks up the scene nodes and game data the later animations need. The right explosion is
        /// found by a breadth-first search from the root. Its counter text is searched only inside
        /// it, and stays null when the explosion is not found.
        /// </summary>
        protected override void OnInitialize(IFeatureInitializeContext featureInitializeContext)
        {
            base.OnInitialize(featureInitializeContext);
            _explosionRight = ((AbstractNode)featureInitializeContext.RootScene).BfSearch<ControlNode>(_configuration.ExplosionRightId);
            _textBoxRight = _explosionRight?.BfSearch<AbstractNode>(_configuration.CounterRightId);
            _coinHolder = featureInitializeContext.RootScene.FindById<ContainerNode>(_configuration.CoinsGrabFeatureHolderCoinId);
            BetManager = featureInitializeContext.BetManager;
            _scatterBucksReelInfos = featureInitializeContext.StartGameResponse.ScatterBucksReelInfos;
            _formatter = new RangeFormatContainer(RangeFormatterInfoPresets.DefaultRangeFormatterInfos);
        }

        /// <summary>
        /// Moves every won icon of each unlocked field to its reel position on both the finish
        /// scene and the tally scene, then plays the frame animation and sets all moved icons to
        /// "static". Fields are walked from 1 up to UnlockedGamefields, and icons are matched to a
        /// field by GameFieldIndex, so icons in fields above that count are skipped. Only fields 1
        /// to 4 have a builder; an icon in a higher unlocked field is looked up, but its moves are
        /// added to no builder.
        /// </summary>
        protected override AbstractIntervalAction StickyIconsAnimation(IActionFeatureContext actionFeatureContext, CoinsGrabFeatureDto dto, ControlNode finishScene)
        {
            // Both lists collect the moved icons in walk order, so the last two steps can set them
            // all to "static" at once.
            var renderStickyIconsStartFirstLine = new List<ControlNode>(dto.AnimationIcons.Count);
            var renderStickyIconsStartSecondLine = new List<ControlNode>(dto.AnimationIcons.Count);
            // Each field's builder is sized by how many icons that field has in the dto.
            var changePositionStickyIconsFirstLine = ParallelActionBuilder.CreateActionBuilder(dto.AnimationIcons.Count(o => o.GameFieldIndex == 1));
            var changePositionStickyIconsSecondLine = ParallelActionBuilder.CreateActionBuilder(dto.AnimationIcons.Count(o => o.GameFieldIndex == 2));
            var changePositionStickyIconsThirdLine = ParallelActionBuilder.CreateActionBuilder(dto.AnimationIcons.Count(o => o.GameFieldIndex == 3));
            var changePositionStickyIconsFourthLine = ParallelActionBuilder.CreateActionBuilder(dto.AnimationIcons.Count(o => o.GameFieldIndex == 4));

            var numbersOfUnlockedGameFields = ((GrandSumoCoinsGrabFeatureDto)dto).UnlockedGamefields;

            for (int i = 1; i <= numbersOfUnlockedGameFields; i++)
            {
                for (int j = 0; j < dto.AnimationIcons.Count; j++)
                {
                    if (dto.AnimationIcons[j].GameFieldIndex == i)
                    {
                        var reelIndex = dto.AnimationIcons[j].ReelIndex;
                        var lineIndex = dto.AnimationIcons[j].LineIndex;

                        // The node name comes from GetNameByPosition, which formats reel, line and
                        // field index; the same name finds the icon's copy in the tally scene
                        // below.
                        var stickyIcon = finishScene.FindById<ControlNode>(GetNameByPosition(dto.AnimationIcons[j], (dto.PositionWins[dto.AnimationIcons[j].Position])));
                        renderStickyIconsStartFirstLine.Add(stickyIcon);
                        // The icon is reset to "default" before it moves, so "show_frame" starts
                        // from a known state. The position uses the reel layout of the icon's own
                        // field.
                        var changePositionStickyIconOnOtherLineAction = new SeriesAction(
                            new ChangeStateAction("default", () => stickyIcon.StateMachine),
                            new ChangePositionOnReelAction(actionFeatureContext.PositionOnReelsDto.GetPositionOnReelsEngineDto((dto.AnimationIcons[j].GameFieldIndex)), reelIndex, lineIndex, () => stickyIcon),
                            new ChangeStateAction("show_frame", () => stickyIcon.StateMachine));

                        // The tally copy only changes position, with no state steps around it.
                        var stickyIconUnderMeter = _resourceUnderMeterInfo.ControlInstance.FindById<ControlNode>(GetNameByPosition(dto.AnimationIcons[j], (dto.PositionWins[dto.AnimationIcons[j].Position])));
                        renderStickyIconsStartSecondLine.Add(stickyIconUnderMeter);

                        var changePositionStickyIconUnderMeterAction = new SeriesAction(
                            new ChangePositionOnReelAction(actionFeatureContext.PositionOnReelsDto.GetPositionOnReelsEngineDto((dto.AnimationIcons[j].GameFieldIndex)), reelIndex, lineIndex, () => stickyIconUnderMeter));

                        if (i == 1)
                        {
                            changePositionStickyIconsFirstLine.Add(changePositionStickyIconOnOtherLineAction);
                            changePositionStickyIconsFirstLine.Add(changePositionStickyIconUnderMeterAction);
                        }
                        if (i == 2)
                        {
                            changePositionStickyIconsSecondLine.Add(changePositionStickyIconOnOtherLineAction);
                            changePositionStickyIconsSecondLine.Add(changePositionStickyIconUnderMeterAction);
                        }

                        if (i == 3)
                        {
                            changePositionStickyIconsThirdLine.Add(changePositionStickyIconOnOtherLineAction);
                            changePositionStickyIconsThirdLine.Add(changePositionStickyIconUnderMeterAction);
                        }

                        if (i == 4)
                        {
                            changePositionStickyIconsFourthLine.Add(changePositionStickyIconOnOtherLineAction);
                            changePositionStickyIconsFourthLine.Add(changePositionStickyIconUnderMeterAction);
                        }
                    }
                }
            }

            var button = FindRenderTargetById(finishScene, "frame_anim");
            var buttonUnder = FindRenderTargetById(_resourceUnderMeterInfo.ControlInstance, "frame_anim");

            var showSoundFrame = finishScene.FindById<ControlNode>("sound_frame");
            // Both scenes are shown first. Then the four fields' moves run one after another,
            // field 1 first. The sound and both frame animations then run together, and the icons
            // turn static last.
            var workflowAction = new AbstractIntervalAction[]
                {
                    new ChangeStateAction("show", () => finishScene.StateMachine),
                    new ChangeStateAction("show", () => _resourceUnderMeterInfo.ControlInstance.StateMachine),
                    changePositionStickyIconsFirstLine.Build(),
                    changePositionStickyIconsSecondLine.Build(),
                    changePositionStickyIconsThirdLine.Build(),
                    changePositionStickyIconsFourthLine.Build(),
                    new ParallelInterval(
                        new PlaySoundViaStatesAction("play", "default", () => showSoundFrame),
                        new WaitAndChangeStateAction("show", "default", button),
                        new WaitAndChangeStateAction("show", "default", buttonUnder)),
                        new ChangeAllItemToStateAction(renderStickyIconsStartFirstLine.ToArray(), ParallelActionBuilder.CreateActionBuilder(), "static"),
                        new ChangeAllItemToStateAction(renderStickyIconsStartSecondLine.ToArray(), ParallelActionBuilder.CreateActionBuilder(), "static"),
                };

            return new SeriesAction(workflowAction);
        }

        /// <summary>
        /// Builds the payout part: the opening total (grand jackpots, cash link text or blast win),
        /// the per-round spark animation and the closing explosion, all run in parallel with
        /// showing the win amount panel. prizePoolText is the running total. For example, with no
        /// grand jackpot, a blast win of 300 and a delayed jackpot of 0, the spark rounds start
        /// counting from 300.
        /// </summary>
        protected override AbstractIntervalAction GetFlowPayAnimation(JackpotWin jackpotWin, CoinsGrabFeatureDto dto, ContainerNode finishScene)
        {
            var lightningFlow = SeriesActionBuilder.CreateActionBuilder(dto.AnimationIcons.Count);
            var sounds = finishScene.GetAllChildByPattern<ControlNode>("sound_lightning_{0}");
            var winAmountText = this.WinAmountContainer.BfSearch<TextRendererNode>("numm_fs");
            double prizePoolText = 0;
            // Grand jackpots are added here only when jackpots are not delayed and the dto reports
            // a grand win; otherwise exactly one of the three branches below runs.
            if (!IsJackpotDelayed && dto.GrandJackpotWinAmount > 0)
            {
                AddGrandJackpots(lightningFlow, dto, winAmountText, ref prizePoolText);
            }
            else
            {
                // Cash link sets the text to the jackpot win amount but adds nothing to
                // prizePoolText, so the spark rounds count up from zero plus any delayed jackpot.
                if (dto.IsCashLink) // Cashlink
                {
                    lightningFlow.Add(HideTextRespinCompleted(winAmountText, TextContainer));
                    lightningFlow.Add(new GCFriendlyLazyAction(() => new ChangeTextAction(jackpotWin.WinAmount.ToCommaSeparatedString(), () => winAmountText)));
                    lightningFlow.Add(new WaitStateAction("play", new StateMachineSource(() => WinAmountContainer.StateMachine)));
                }
                else if (dto.BlastWinAmount > 0)
                {
                    // The blast win seeds both the total and the text, so the first round counts
                    // up from it.
                    prizePoolText += dto.BlastWinAmount;
                    lightningFlow.Add(HideTextRespinCompleted(winAmountText, TextContainer));
                    // blast pays
                    lightningFlow.Add(new ChangeTextAction(dto.BlastWinAmount.ToCommaSeparatedString(), () => winAmountText));
                }
                else
                {
                    lightningFlow.Add(HideTextRespinCompleted(winAmountText, TextContainer));
                }
            }

            lightningFlow.Add(new ChangeStateAction("show", () => WinAmountContainer.StateMachine));

            // The override returns its argument unchanged, so the full delayed jackpot amount is
            // added to the starting total.
            prizePoolText += GetDelayedJackpotWinAmount(dto.DelayedJackpotWinAmount);
            var numbersOfUnlockedGameFields = ((GrandSumoCoinsGrabFeatureDto)dto).UnlockedGamefields;
            // prizePoolText is passed by value, so the totals added during the rounds stay inside
            // SparkAnimationToBuilder.
            SparkAnimationToBuilder(dto, finishScene, numbersOfUnlockedGameFields, prizePoolText, sounds, lightningFlow, winAmountText);

            // After all rounds, waits for the container's "explosion" state, clears the text and
            // resets the container.
            lightningFlow.Add(new WaitStateAction("explosion", new StateMachineSource(() => WinAmountContainer.StateMachine)));
            lightningFlow.Add(new ChangeTextAction(string.Empty, () => winAmountText));
            lightningFlow.Add(new ChangeStateAction("default", () => WinAmountContainer.StateMachine));

            // Showing the panel and the whole lightning series start together.
            var result = ParallelActionBuilder.CreateActionBuilder();
            result.Add(ShowWinAmountPanel());
            result.AppendBuilder(lightningFlow);
            return result.Build();
        }
        /// <summary>
        /// Raises the coin grab win popup event with the total win and the dto's super-multi flag;
        /// the cast requires dto to be a GrandSumoCoinsGrabFeatureDto.
        /// </summary>
        protected override AbstractIntervalAction ShowEndPopupAction(double totalWinAmount, IFeatureBuilderViewInfo featureBuilderViewInfo, IFeatureModelDto dto = null)
        {
            var dtoGrandSumo = (GrandSumoCoinsGrabFeatureDto)dto;
            return new ShowPopupAction(
                "ShowWinCoinGrabPopupEvent",
                SlotEventDispatcher,
                new GrandSumoReelsJackpotShowPopupEventInfo(-1, totalWinAmount, dtoGrandSumo.SuperMultiCoingrab));
        }

        /// <summary>
        /// Adds one flow per GrandSumo3 jackpot entry, each given the total so far. For entries of
        /// 100 and 50, the flows get totals 100 and 150, and the caller's prizePoolText ends at
        /// 150.
        /// </summary>
        private void AddGrandJackpots(IActionBuilder lightningFlow, CoinsGrabFeatureDto dto, TextRendererNode winAmountText, ref double prizePoolText)
        {
            foreach (var element in ((GrandSumoCoinsGrabFeatureDto)dto).JackpotsByType[GrandSumoJackpotType.GrandSumo3])
            {
                var wonValueWithPrecision = element.WonValueWithPrecision.Value;
                prizePoolText += wonValueWithPrecision;
                lightningFlow.Add(GrandJackpotWinFlow(wonValueWithPrecision, prizePoolText, winAmountText, _configuration.GrandJackpotId));
            }
        }


        /// <summary>
        /// Returns an empty action, so the three calls in GetFlowPayAnimation add nothing visible.
        /// </summary>
        protected override AbstractIntervalAction HideTextRespinCompleted(AbstractNode winAmountText, ControlNode textContainer)
        {
            return new EmptyIntervalAction();
        }

        /// <summary>
        /// Runs as many rounds as the largest field's icon count; round i plays icon i of every
        /// field that has one, in parallel with a counter step. For example, fields with 3, 1, 0
        /// and 2 icons give 3 rounds, and round 1 plays the second icons of fields 1 and 4. After
        /// each parallel step, the four jackpot popup steps follow in series, in field order.
        /// </summary>
        private void SparkAnimationToBuilder(CoinsGrabFeatureDto dto, ContainerNode finishScene, int unlockedGameFields, double prizePoolText, IList<ControlNode> sounds, IActionBuilder lightningFlowComplete, TextRendererNode winAmountText)
        {
            var dtoAnimationIconsSpark1 = dto.AnimationIcons.Where(o => o.GameFieldIndex == 1).ToList();
            var dtoAnimationIconsSpark2 = dto.AnimationIcons.Where(o => o.GameFieldIndex == 2).ToList();
            var dtoAnimationIconsSpark3 = dto.AnimationIcons.Where(o => o.GameFieldIndex == 3).ToList();
            var dtoAnimationIconsSpark4 = dto.AnimationIcons.Where(o => o.GameFieldIndex == 4).ToList();

            // Counts are taken per field without checking which fields are unlocked;
            // AnimateEngineSticky and GetJackpotShowAction skip icons of locked fields.
            var maxNumberOfEvents = Math.Max(dtoAnimationIconsSpark1.Count(), Math.Max(dtoAnimationIconsSpark2.Count(), Math.Max(dtoAnimationIconsSpark3.Count(), dtoAnimationIconsSpark4.Count())));

            for (var i = 0; i < maxNumberOfEvents; i++)
            {
                // Captures the total before this round's four calls add to it, so the counter runs
                // from the old total to the new one.
                var roundStartFormat = prizePoolText;
                // The four calls below read jackpot entries in field order within one round, so
                // the read counts must restart here.
                _jackpotsReadThisRound.Clear();

                var parallel = ParallelActionBuilder.CreateActionBuilder();
                parallel.Add(AnimateEngineSticky(dto, finishScene, unlockedGameFields, ref prizePoolText, sounds, dtoAnimationIconsSpark1, i));
                parallel.Add(AnimateEngineSticky(dto, finishScene, unlockedGameFields, ref prizePoolText, sounds, dtoAnimationIconsSpark2, i));
                parallel.Add(AnimateEngineSticky(dto, finishScene, unlockedGameFields, ref prizePoolText, sounds, dtoAnimationIconsSpark3, i));
                parallel.Add(AnimateEngineSticky(dto, finishScene, unlockedGameFields, ref prizePoolText, sounds, dtoAnimationIconsSpark4, i));
                // This step is built after the four calls, so prizePoolText already holds this
                // round's end total.
                parallel.Add(new AnimateTextProgressAction(winAmountText,
                    roundStartFormat,
                    prizePoolText, _changeTextDuration,
                    new SimpleDigitRangeFormatter(), true, false, true));

                lightningFlowComplete.Add(parallel.Build());
                // These steps are added after the parallel step, so the popups show once this
                // round's sparks and counter finish.
                lightningFlowComplete.Add(GetJackpotShowAction(dto, dtoAnimationIconsSpark1, i, unlockedGameFields));
                lightningFlowComplete.Add(GetJackpotShowAction(dto, dtoAnimationIconsSpark2, i, unlockedGameFields));
                lightningFlowComplete.Add(GetJackpotShowAction(dto, dtoAnimationIconsSpark3, i, unlockedGameFields));
                lightningFlowComplete.Add(GetJackpotShowAction(dto, dtoAnimationIconsSpark4, i, unlockedGameFields));
            }
        }

        /// <summary>
        /// Returns a popup action for a jackpot icon in the given round. It returns an empty action
        /// when the field has no icon this round, the field is locked, the dto has no personal
        /// jackpot infos, or the icon is not a jackpot icon. The entry is removed from the dto's
        /// list when this method runs, while the actions are being built, not when the popup plays.
        /// </summary>
        private AbstractIntervalAction GetJackpotShowAction(CoinsGrabFeatureDto dto, List<ReelLinePositionIconInfo> dtoAnimationIcons, int engineAnimationId, int unlockedGameFields)
        {
            if (dtoAnimationIcons.Count > engineAnimationId && dtoAnimationIcons[engineAnimationId].GameFieldIndex <= unlockedGameFields)
            {
                var jackpotLightningFlow = SeriesActionBuilder.CreateActionBuilder();
                var dtoGrandSumo = (GrandSumoCoinsGrabFeatureDto)dto;
                if (dtoGrandSumo.PersonalJackpotInfos.Count == 0)
                {
                    return new EmptyIntervalAction();
                }

                // The configuration maps icon ids to jackpot types, and the mapped value is cast
                // to GrandSumoJackpotType to index the dto's lists.
                if (_configuration.IconIndexFastCashJackpots.ContainsKey(dtoAnimationIcons[engineAnimationId].IconId))
                {
                    var jackpotType = _configuration.IconIndexFastCashJackpots[dtoAnimationIcons[engineAnimationId].IconId];
                    var jackpotList = dtoGrandSumo.JackpotsByType[(GrandSumoJackpotType)jackpotType];
                    var jackpotWon = jackpotList.First();
                    jackpotList.RemoveAt(0);

                    jackpotLightningFlow.Add(new ShowPopupAction(
                        "ReelsJackpotShowPopupEvent",
                        SlotEventDispatcher,
                        jackpotWon));

                    return jackpotLightningFlow.Build();
                }
            }

            return new EmptyIntervalAction();
        }

        /// <summary>
        /// Builds the parallel animation for one won icon: a lightning flash, a random lightning
        /// sound, the spark on the finish scene and its twin on the tally scene, and a "play" state
        /// on the win container. It adds the icon's value to prizePoolText through ref, the jackpot
        /// first and then the base amount. For example, a total bet of 2 and a first multiplier of
        /// 5 give a base of 10; if the icon is also a jackpot worth 500, the total rises by 510. It
        /// returns an empty action when the field has no icon for this round or is locked.
        /// </summary>
        private AbstractIntervalAction AnimateEngineSticky(CoinsGrabFeatureDto dto, ContainerNode finishScene, int unlockedGameFields, ref double prizePoolText, IList<ControlNode> sounds, List<ReelLinePositionIconInfo> dtoAnimationIcons, int animationId)
        {
            if (dtoAnimationIcons.Count > animationId && dtoAnimationIcons[animationId].GameFieldIndex <= unlockedGameFields)
            {
                // The base amount is the total bet times the first multiplier found for this reel
                // and icon id.
                var baseAmount = GetIconBaseValue() * GetMultipliers(dtoAnimationIcons[animationId].ReelIndex, dtoAnimationIcons[animationId].IconId).First();
                // winInfos is only passed to GetNameByPosition, which does not use it, so a
                // missing entry does not change the node names.
                dto.PositionWins.TryGetValue(dtoAnimationIcons[animationId].Position, out var winInfos);
                var flashLightning = GetFlashBuilder(finishScene, dtoAnimationIcons[animationId]);
                // The spark node id is the configured pattern formatted with the field index, and
                // the animation runs on its "render" child.
                var sparkRenderNode = finishScene.BfSearch(string.Format(_configuration.SparkRenderId, dtoAnimationIcons[animationId].GameFieldIndex)).BfSearch<ControlNode>("render");
                var iconSelect = finishScene.FindById<ControlNode>(GetNameByPosition(dtoAnimationIcons[animationId], winInfos));
                var textNode = sparkRenderNode.BfSearch<BitmapTextNode>(_configuration.TxtFastCashId);

                var sparkRenderNodeUnderMeter = _resourceUnderMeterInfo.ControlInstance.BfSearch(String.Format(_configuration.SparkRenderId, dtoAnimationIcons[animationId].GameFieldIndex)).BfSearch<ControlNode>("render");
                var iconHolderUnderMeter = _resourceUnderMeterInfo.ControlInstance.FindById<ControlNode>(GetNameByPosition(dtoAnimationIcons[animationId], winInfos));
                var textNodeUnderMeter = iconHolderUnderMeter.BfSearch<BitmapTextNode>(_configuration.TxtFastCashId);
                // The tally spark waits on the show or gold state formatted with an empty name,
                // while the finish-scene spark below uses the jackpot name; the gold form is
                // chosen when SuperMultiCoingrab is set.
                var waitStateNameStaticOrGold = ((GrandSumoCoinsGrabFeatureDto)dto).SuperMultiCoingrab
                    ? String.Format(_configuration.ShowGoldState, string.Empty)
                    : String.Format(_configuration.ShowState, string.Empty);

                var jackpotLightningFlow = SeriesActionBuilder.CreateActionBuilder();

                var jackpotName = string.Empty;
                if (_configuration.IconIndexFastCashJackpots.ContainsKey(dtoAnimationIcons[animationId].IconId))
                {
                    var jackpotType = _configuration.IconIndexFastCashJackpots[dtoAnimationIcons[animationId].IconId];
                    var jackpotList = ((GrandSumoCoinsGrabFeatureDto)dto).JackpotsByType[(GrandSumoJackpotType)jackpotType];

                    jackpotName = jackpotType.ToString();

                    // readCount is 0 for a type not yet read this round, so the first icon of a
                    // type reads the head of the list.
                    _jackpotsReadThisRound.TryGetValue((GrandSumoJackpotType)jackpotType, out var readCount);
                    var jackpotWon = (jackpotList).ElementAt(readCount).WonValueWithPrecision;
                    _jackpotsReadThisRound[(GrandSumoJackpotType)jackpotType] = readCount + 1;
                    // Jackpots of this type are read here in field order, skipping those already
                    // read this round, and not removed. GetJackpotShowAction removes them later,
                    // after the parallel spark step, in the same order, so each popup shows the
                    // entry this step added. Reversing the two would count one entry twice.
                    prizePoolText += jackpotWon.Value;
                    // The jackpot label on the tally icon is set to "default" and then to the show
                    // state named after the jackpot type; this runs before the tally base text is
                    // set.
                    var jackpotTextNode = iconHolderUnderMeter.FindById<ControlNode>(_configuration.TxtFastCashJackpotId);

                    jackpotLightningFlow.Add(new ChangeStateAction("default", () => jackpotTextNode.StateMachine));
                    jackpotLightningFlow.Add(new ChangeStateAction(String.Format(_configuration.ShowState, $"{jackpotName}"), () => jackpotTextNode.StateMachine));
                }

                prizePoolText += baseAmount;

                // The sound is picked at random among the finish scene's "sound_lightning_"
                // children and is given both the "default" and "play" states.
                var soundLightning = sounds[Random.Next(0, sounds.Count)];
                var waitState = ((GrandSumoCoinsGrabFeatureDto)dto).SuperMultiCoingrab
                    ? String.Format(_configuration.ShowGoldState, jackpotName)
                    : String.Format(_configuration.ShowState, jackpotName);
                return new ParallelInterval(
                    flashLightning.Build(),
                    new ChangeStateAction("default", () => soundLightning.StateMachine),
                    new ChangeStateAction("play", () => soundLightning.StateMachine),
                    new QuickSeriesAction(
                        new ChangeStateAction("show_lightning", () => iconSelect.StateMachine),
                        new ChangeTextAction(_formatter.Format(baseAmount), () => textNode),
                        new WaitAndChangeStateAction(waitState, "default", sparkRenderNode),
                        new ChangeStateAction("default", () => iconSelect.StateMachine)),
                    new QuickSeriesAction(
                        new ChangeStateAction("show_lightning", () => iconHolderUnderMeter.StateMachine),
                        jackpotLightningFlow.Build(),
                            new ChangeTextAction(_formatter.Format(baseAmount), () => textNodeUnderMeter),
                        new WaitAndChangeStateAction(waitStateNameStaticOrGold, "default", sparkRenderNodeUnderMeter),
                        new ChangeStateAction("default", () => iconHolderUnderMeter.StateMachine),
                        new ChangeTextAction(string.Empty, () => textNodeUnderMeter)),
                    new ChangeStateAction("play", () => WinAmountContainer.StateMachine));
            }

            return new EmptyIntervalAction();
        }

        protected override double GetDelayedJackpotWinAmount(double delayedJackpotWinAmount)
        {
            return delayedJackpotWinAmount;
        }

        /// <summary>
        /// Picks one lightning render by the icon's position, checking the long set first, then
        /// medium, then short, so a position listed in more than one set gets the first match. A
        /// position in none of the sets gives an empty builder, and no flash plays.
        /// </summary>
        protected override SeriesActionBuilder GetFlashBuilder(ContainerNode finishScene, ReelLinePositionIconInfo dtoAnimationIcon)
        {
            var result = SeriesActionBuilder.CreateActionBuilder();

            if (_configuration.LongLightningAnimationPositions.Contains(dtoAnimationIcon.Position))
            {
                var renderLightningLong = finishScene.BfSearch(_configuration.LongLightningAnimRenderId).BfSearch<ControlNode>("render");
                result.Add(new ChangeStateAction("default", () => renderLightningLong.StateMachine));
                result.Add(new WaitAndChangeStateAction("show", "default", renderLightningLong));
            }
            else if (_configuration.MediumLightningAnimationPositions.Contains(dtoAnimationIcon.Position))
            {

                var renderLightningMedium = finishScene.BfSearch(_configuration.MediumLightningAnimRenderId).BfSearch<ControlNode>("render");
                result.Add(new ChangeStateAction("default", () => renderLightningMedium.StateMachine));
                result.Add(new WaitAndChangeStateAction("show", "default", renderLightningMedium));
            }
            else if (_configuration.ShortLightningAnimationPositions.Contains(dtoAnimationIcon.Position))
            {
                var renderLightningShort = finishScene.BfSearch(_configuration.ShortLightningAnimRenderId).BfSearch<ControlNode>("render");
                result.Add(new ChangeStateAction("default", () => renderLightningShort.StateMachine));
                result.Add(new WaitAndChangeStateAction("show", "default", renderLightningShort));
            }

            return (SeriesActionBuilder)result;
        }

        /// <summary>
        /// The name ignores winInfos and formats the configured pattern with reel index, line index
        /// and field index, in that order.
        /// </summary>
        protected override string GetNameByPosition(ReelLinePositionIconInfo iconInfo, ScatterBucksWinInfos winInfos)
        {
            return string.Format(_configuration.PositionPattern, iconInfo.ReelIndex, iconInfo.LineIndex, iconInfo.GameFieldIndex);
        }

        /// <summary>
        /// Searches breadth-first for id, then looks for its "render" child.
        /// </summary>
        private ControlNode FindRenderTargetById(AbstractNode scene, string id)
        {
            return scene.BfSearch(id).FindById<ControlNode>("render");
        }

        /// <summary>
        /// When wasCompleted is true, nothing runs. Otherwise it clears both respin counters, plays
        /// "show" on both explosions and moves the text container to "rs_finish".
        /// GetCoinGrabEndAnimation calls it without an argument, so it takes this full path there.
        /// </summary>
        protected override AbstractIntervalAction RespinIndicatorComplete(bool wasCompleted = false)
        {
            if (wasCompleted)
            {
                return new EmptyIntervalAction();
            }
            return new SeriesAction(
                new ChangeTextAction(string.Empty, () => TextBox, true),
                new ChangeTextAction(string.Empty, () => _textBoxRight, true),
                new ChangeStateAction("show", () => Explosion.StateMachine),
                new ChangeStateAction("show", () => _explosionRight.StateMachine),
                new ChangeStateAction("rs_finish", () => TextContainer.StateMachine));
        }

        /// <summary>
        /// Entry point for the end animation. The tally resource is fetched before the series is
        /// built, because StickyIconsAnimation and, through GetFlowPayAnimation,
        /// AnimateEngineSticky read it while building. The steps run in the listed order, from
        /// attaching both scenes to disposing the finish resource last.
        /// </summary>
        public override AbstractIntervalAction GetCoinGrabEndAnimation(ContainerNode holder, ResourceReference resourceInfo, IActionFeatureContext actionFeatureContext, IFeatureBuilderViewInfo featureBuilderViewInfo, CoinsGrabFeatureDto dto, JackpotWin jackpotWin)
        {
            _resourceUnderMeterInfo = featureBuilderViewInfo.GetResourceReferenceByPath(_configuration.CoinGrabTallyPath);

            // Both instances are attached before any step that animates their nodes.
            return new SeriesAction(
                new AddChildToHolderAction(_coinHolder, _resourceUnderMeterInfo.Instance),
                new AddChildToHolderAction(holder, resourceInfo.Instance),
                RespinIndicatorComplete(),
                StickyIconsAnimation(actionFeatureContext, dto, resourceInfo.ControlInstance),
                ShowCashLinkAnimation(dto, jackpotWin),
                GetFlowPayAnimation(jackpotWin, dto, (ContainerNode)resourceInfo.ControlInstance),
                UpdateTrillionaireWheelAction(),
                HideWinAmountPanel(),
                ShowCoingrabEndPopupAnimation(featureBuilderViewInfo, dto, jackpotWin),
                new DisposeResourceAction(resourceInfo)
            );
        }
        /// <summary>
        /// The base value of each won icon is the total bet.
        /// </summary>
        private double GetIconBaseValue()
        {
            return BetManager.TotalBet;
        }
        /// <summary>
        /// Returns the multipliers of the first reel info that matches both reel id and icon id, or
        /// null when none match.
        /// </summary>
        private IReadOnlyList<double> GetMultipliers(int reelId, int iconId)
        {
            IReadOnlyList<double> result = null;
            for (int i = 0; i < _scatterBucksReelInfos.Length; i++)
            {
                if (_scatterBucksReelInfos[i].ReelId == reelId && _scatterBucksReelInfos[i].IconId == iconId)
                {
                    result = _scatterBucksReelInfos[i].Multipliers;
                    break;
                }
            }

            return result;
        }
    }
}
