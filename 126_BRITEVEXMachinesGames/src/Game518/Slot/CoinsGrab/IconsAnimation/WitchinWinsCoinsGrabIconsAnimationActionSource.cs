/*
 * Builds the timed animation sequences for a coin-grab style feature, where coin icons on the
 * reels are revealed, given a value and joined by lightning while a running win total is shown.
 * The base class asks FillAnimationSets for builders keyed by set name, and each builder reads the
 * feature view DTO and resources to compose series and parallel actions. OnInitialize must run
 * first because it caches the scene nodes, sounds, reel engines and formatter that every builder
 * uses. The recovery or initial set creates the shared game field presenter, and the animate, end
 * and dispose sets then reuse that presenter without creating one.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Autofac;
using Core.Controllers.Infra.Events;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Monosyne.Fsm;
using Newtonsoft.Json;
using ReelsEngine;
using BRITEVEX.AnimationActions;
using BRITEVEX.AnimationActions.Hierarchy;
using BRITEVEX.AnimationActions.StateMachine;
using BRITEVEX.AnimationActions.Text;
using BRITEVEX.Machines.Games.Game492.Slot.CoinsGrab.IconsAnimation;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Components.Actions.Sounds;
using BRITEVEX.Machines.Slots.Components.Actions.SceneExtentionActions;
using BRITEVEX.Machines.Slots.Games.Common;
using BRITEVEX.Machines.Slots.Games.Common.Actions;
using BRITEVEX.Machines.Slots.Games.Common.Actions.Builders;
using BRITEVEX.Machines.Slots.Games.Common.Actions.Builders.Facade;
using BRITEVEX.Machines.Slots.Games.Common.Features.Abstract;
using BRITEVEX.Machines.Slots.Games.Common.Features.Dto;
using BRITEVEX.Machines.Slots.Games.Common.Features.Dto.Icons;
using BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent;
using BRITEVEX.Machines.Slots.Games.Common.GameFieldPresenter;
using BRITEVEX.Machines.Slots.Games.Common.GameFieldPresenter.Resource;
using BRITEVEX.Machines.Slots.Games.Common.ResourceManagement_new;
using BRITEVEX.Machines.Slots.Games.Common.ResourceManagement_new.Actions;
using BRITEVEX.Machines.Slots.Games.Common.SlotState.Dto;
using BRITEVEX.Machines.Slots.Games.Common.ViewContextDrivenFramePulse;
using BRITEVEX.Machines.Utils;
using BRITEVEX.SlotEventDispatcher;
using BRITEVEX.TextValueFormatter;
using BRITEVEX.TextValueFormatter.Implementation.Container;
using BRITEVEX.TextValueFormatter.Implementation.Container.Formatter;
using Monosyne.Scene.V3;

namespace BRITEVEX.Machines.Games.Game518.Slot.CoinsGrab.IconsAnimation
{
    /// <summary>
    /// Turns coin-grab view DTOs into action trees; most builders only compose actions, but
    /// AnimateWinningCoins also moves icons between the DTO's lists while building.
    /// </summary>
    public class WitchinWinsCoinsGrabIconsAnimationActionSource : FeatureActionSourceBase
    {
        /// <summary>
        /// Supplies the scene ids, resource paths, state names and jackpot icon tables that every
        /// builder reads.
        /// </summary>
        private readonly ISlotComponents518Configuration _configuration;
        private ContainerNode                            _iconsFeatureHolder;
        private ContainerNode                            _lightningFeatureHolder;
        private SoundPlayerNode                          _valueRevealSoundObject;
        private SoundPlayerNode                          _jackpotRevealSoundObject;

        /// <summary>
        /// Shared by all builders, but only RecoverySetFunc and InitialWinAnimationSetFunc assign
        /// it, so one of those sets has to be built before the others in the same feature run.
        /// </summary>
        private GameFieldPresenter _gameFieldPresenter;
        private BetManager _betManager;
        private IIconModel _iconModel;
        private ScatterBucksReelInfo[] _scatterBucksReelInfos;
        private SoundPlayerNode _iconsAnimationSound;
        private ISlotEventDispatcher _slotEventDispatcher;
        /// <summary>
        /// Copied to a list so that dto.ReelEngineIndex can index it directly when a reel icon is
        /// hidden or shown.
        /// </summary>
        private List<ReelEngine> _reelEngines;
        private RangeFormatContainer _rangeFormatter;
        private ControlNode _winAmountContainer;
        private TextRendererNode _winAmountText;

        public WitchinWinsCoinsGrabIconsAnimationActionSource(
            ISlotComponents518Configuration configuration)
        {
            _configuration = configuration;
        }

        /// <summary>
        /// Two of the keys come from configuration and the other three are fixed strings, so a
        /// configured id that equals a fixed key, or two equal configured ids, makes the dictionary
        /// initializer throw.
        /// </summary>
        protected override Dictionary<string, Func<IFeatureBuilderViewInfo, IActionFeatureContext, AbstractIntervalAction>> FillAnimationSets()
        {
            return new Dictionary<string, Func<IFeatureBuilderViewInfo, IActionFeatureContext, AbstractIntervalAction>>()
            {
                { "Anim Set", AnimIconsSetFunc},
                { "Recovery Set", RecoverySetFunc},
                { _configuration.InitialAnimationSetId, InitialWinAnimationSetFunc},
                { "End Set", EndSetFunc},
                {_configuration.DisposeSetId, DisposeSetFunc},

            };
        }

        /// <summary>
        /// Every lookup here runs once, before any set is built; each First() call needs at least
        /// one SoundPlayerNode under the node it searches, or initialization fails.
        /// </summary>
        protected override void OnInitialize(IFeatureInitializeContext featureInitializeContext)
        {
            _iconsFeatureHolder = featureInitializeContext.RootScene.BfSearch<ContainerNode>("feature_holder_coingrab");
            _lightningFeatureHolder = featureInitializeContext.RootScene.BfSearch<ContainerNode>(_configuration.CoinsGrabLightningFeatureHolderId);

            _valueRevealSoundObject = featureInitializeContext.RootScene.BfSearch<ControlNode>(_configuration.ValueRevealSoundId).FindByType<SoundPlayerNode>().First();
            _jackpotRevealSoundObject = featureInitializeContext.RootScene.BfSearch<ControlNode>(_configuration.JackpotRevealSoundId).FindByType<SoundPlayerNode>().First();

            _betManager = featureInitializeContext.BetManager;
            _iconModel = featureInitializeContext.IconModels[1];
            _scatterBucksReelInfos = featureInitializeContext.StartGameResponse.ScatterBucksReelInfos;
            _iconsAnimationSound = featureInitializeContext.SoundScene.BfSearch<ContainerNode>(_configuration.IconsAnimationSound).FindByType<SoundPlayerNode>().First();
            _slotEventDispatcher = featureInitializeContext.EventDispatcher;
            _reelEngines = featureInitializeContext.ReelEngines.ToList();
            // Win values written onto coins go through this formatter, so every coin label follows
            // the same one-digit range format.
            _rangeFormatter = new RangeFormatContainer(RangeFormatterInfoPresets.OneDigitNoRoundingRangeFormatterInfos);

            // The shared win-amount panel and its text node; the builders show it, set its text
            // and play it.
            _winAmountContainer = featureInitializeContext.RootScene.BfSearch<ControlNode>("win_amount");
            _winAmountText = _winAmountContainer.BfSearch<TextRendererNode>("numm_fs");
        }

        /// <summary>
        /// Restores the feature after a reconnect. Everything is attached and shown in one parallel
        /// step, the win amount event carries the true flag, and the current coins then go straight
        /// to their idle look with no reveal animation.
        /// </summary>
        private AbstractIntervalAction RecoverySetFunc(IFeatureBuilderViewInfo featureBuilderViewInfo,
                                                       IActionFeatureContext actionFeatureContext)
        {
            var dto = (WitchinWinsCoinsGrabIconsAnimationModelDto) featureBuilderViewInfo.CurrentFeatureViewDto;
            var iconsResource = featureBuilderViewInfo.GetResourceReferenceByPath(_configuration.CoinsGrabIconsAnimationPath);
            var teaserReel = featureBuilderViewInfo.GetResourceReferenceByPath(_configuration.FinishAnimationPopupPath);

            // Recreated here because a recovery can be the first set built in a session, and later
            // sets depend on this field.
            _gameFieldPresenter = InitGameFieldPresenter(actionFeatureContext, iconsResource);

            var builder = SeriesActionBuilder.CreateActionBuilder();

            builder.Add(new ParallelInterval(
                            new AddChildToHolderAction(_iconsFeatureHolder, iconsResource.Instance, true),
                            new AddChildToHolderAction(_lightningFeatureHolder, teaserReel.Instance, true),
                            new ChangeStateAction("show",
                                                  () => _winAmountContainer.StateMachine,
                                                  false),
                            new DispatchEventAction(_slotEventDispatcher,
                                                    new CoinsGrabIconsWinAmountEvent(dto.WinAmount, true),
                                                    true)));

            builder.Add(SendToIdleState(dto.CurrentIcons));

            return builder.Build();
        }

        /// <summary>
        /// Resets the icon and plays the given state, then waits for it to finish. Jackpot icons
        /// play the requested state joined by an underscore to their mapped suffix, so a state
        /// "show" with a mapping value "x" plays "show_x".
        /// </summary>
        private AbstractIntervalAction SendToState(ReelLinePositionIconInfo icon, string state)
        {
            var iconAsset = GetIconAssetFromPosition(icon);

            var actionBuilder = SeriesActionBuilder.CreateActionBuilder();

            actionBuilder.Add(_gameFieldPresenter.ShowReset(iconAsset, icon));

            if (!_configuration.JackpotIconIds.Contains(icon.IconId))
            {
                actionBuilder.Add(_gameFieldPresenter.PlayAndWaitAll(iconAsset, state));
            }
            else
            {
                // Every id in JackpotIconIds needs an entry in JackpotIconIdsMapping, because the
                // indexer is reached only for those ids.
                var jackpotState = _configuration.JackpotIconIdsMapping[icon.IconId];
                var jackpotStateName = $"{state}_{jackpotState}";
                actionBuilder.Add(_gameFieldPresenter.PlayAndWaitAll(iconAsset, jackpotStateName));
            }

            return actionBuilder.Build();
        }

        /// <summary>
        /// Picks one reveal sound for a whole group: a single jackpot icon among them is enough for
        /// the jackpot sound to play instead of the value sound.
        /// </summary>
        private AbstractIntervalAction PlayIconSound(IEnumerable<ReelLinePositionIconInfo> icons)
        {
            bool isAnyJackpot = icons.Any(x => _configuration.JackpotIconIds.Contains(x.IconId));

            return new PlaySoundAction(isAnyJackpot ? _jackpotRevealSoundObject : _valueRevealSoundObject);
        }

        private AbstractIntervalAction PlayIconSound(ReelLinePositionIconInfo icon)
        {
            bool isAnyJackpot = _configuration.JackpotIconIds.Contains(icon.IconId);

            return new PlaySoundAction(isAnyJackpot ? _jackpotRevealSoundObject : _valueRevealSoundObject);
        }

        /// <summary>
        /// All icons settle at the same time because each icon's idle sequence is added to a
        /// parallel builder.
        /// </summary>
        private AbstractIntervalAction SendToIdleState(IEnumerable<ReelLinePositionIconInfo> icons)
        {
            var builder = ParallelActionBuilder.CreateActionBuilder();

            foreach (var icon in icons)
            {
                builder.Add(SendToIdleState(icon));
            }

            return builder.Build();
        }


        /// <summary>
        /// Writes TotalBet times the first multiplier of the matching reel info onto a non-jackpot
        /// coin. For example, a total bet of 2 and a first multiplier of 5 shows the formatted 10.
        /// Jackpot icons get an empty sequence and keep their artwork.
        /// </summary>
        private AbstractIntervalAction AddTextOnIcon(ReelLinePositionIconInfo icon)
        {
            var builder = SeriesActionBuilder.CreateActionBuilder();

            if (!_configuration.JackpotIconIds.Contains(icon.IconId))
            {
                var iconAsset = GetIconAssetFromPosition(icon);
                // Needs a ScatterBucksReelInfo with this reel and icon id holding at least one
                // multiplier, because the result is read with First().
                var iconMultipliers = GetMultipliers(icon.ReelIndex, icon.IconId);

                var finalMult = _betManager.TotalBet * iconMultipliers.First();
                builder.Add(_gameFieldPresenter.ShowReset(iconAsset, icon));
                builder.Add(_gameFieldPresenter.SetText(iconAsset, icon, _rangeFormatter.Format(finalMult)));
            }

            return builder.Build();
        }

        /// <summary>
        /// Non-jackpot coins get their value text before looping "idle". Jackpot coins play their
        /// mapped state name on its own, with no "idle" prefix and no underscore.
        /// </summary>
        private AbstractIntervalAction SendToIdleState(ReelLinePositionIconInfo icon)
        {
            var iconAsset = GetIconAssetFromPosition(icon);

            var actionBuilder = SeriesActionBuilder.CreateActionBuilder();

            actionBuilder.Add(_gameFieldPresenter.ShowReset(iconAsset, icon));

            if (!_configuration.JackpotIconIds.Contains(icon.IconId))
            {
                actionBuilder.Add(AddTextOnIcon(icon));
                actionBuilder.Add(_gameFieldPresenter.PlayAndWaitAll(iconAsset, "idle"));
            }
            else
            {
                var jackpotState = _configuration.JackpotIconIdsMapping[icon.IconId];
                actionBuilder.Add(_gameFieldPresenter.PlayAndWaitAll(iconAsset, jackpotState));
            }

            return actionBuilder.Build();
        }

        /// <summary>
        /// Plays the intro state and then settles into idle. PlayLightningAnimation uses this to
        /// replay coins that were already collected.
        /// </summary>
        private AbstractIntervalAction AnimateStickyIcon(ReelLinePositionIconInfo icon)
        {
            return new SeriesAction(
                SendToState(icon, _configuration.IntroState),
                SendToIdleState(icon));
        }

        /// <summary>
        /// Builds the opening sequence only when dto.IsFirstRespin is set and otherwise returns an
        /// empty series. AnimIconsSetFunc covers the other respins, so the two sets never both
        /// animate the same respin.
        /// </summary>
        private AbstractIntervalAction InitialWinAnimationSetFunc(IFeatureBuilderViewInfo featureBuilderViewInfo,
                                                                  IActionFeatureContext actionFeatureContext)
        {
            var dto = (WitchinWinsCoinsGrabIconsAnimationModelDto) featureBuilderViewInfo.CurrentFeatureViewDto;
            var iconsResource = featureBuilderViewInfo.GetResourceReferenceByPath(_configuration.CoinsGrabIconsAnimationPath);
            var teaserReel = featureBuilderViewInfo.GetResourceReferenceByPath(_configuration.FinishAnimationPopupPath);

            _gameFieldPresenter = InitGameFieldPresenter(actionFeatureContext, iconsResource);

            var builder = SeriesActionBuilder.CreateActionBuilder();
            var builderParallel = ParallelActionBuilder.CreateActionBuilder();
            if (dto.IsFirstRespin)
            {
                builder.Add(new AddChildToHolderAction(_iconsFeatureHolder, iconsResource.Instance, true));
                builder.Add(new AddChildToHolderAction(_lightningFeatureHolder, teaserReel.Instance, true));

                // Shows the win panel and clears its text to "0" before the coins glow, so the
                // total visibly counts up from zero.
                builder.Add(new ChangeStateAction("show",
                                    () => _winAmountContainer.StateMachine,
                                    false));

                builder.Add(new ChangeTextAction("0",
                     () => _winAmountText,
                    false));

                builder.Add(PlayFirstWinningCoins(dto.CurrentIcons));
                // Idle settling and the reveal sound are put in one parallel group, so the sound
                // starts with the settle and not after it.
                builderParallel.Add(SendToIdleState(dto.CurrentIcons));
                builderParallel.Add(PlayIconSound(dto.CurrentIcons));
                builder.AppendBuilder(builderParallel);
                // The full dto.WinAmount is shown here because every current coin is revealed at
                // once, unlike the step-by-step totals in AnimateWinningCoins.
                builder.Add(ShowLightningAnimation(dto, iconsResource, teaserReel, actionFeatureContext, dto.WinAmount));
            }

            return builder.Build();
        }

        /// <summary>
        /// Handles every respin after the first by revealing the newly landed coins one by one; on
        /// the first respin it returns an empty series.
        /// </summary>
        private AbstractIntervalAction AnimIconsSetFunc(IFeatureBuilderViewInfo featureBuilderViewInfo,
                                                        IActionFeatureContext actionFeatureContext)
        {
            var dto = (WitchinWinsCoinsGrabIconsAnimationModelDto) featureBuilderViewInfo.CurrentFeatureViewDto;
            var iconsResource = featureBuilderViewInfo.GetResourceReferenceByPath(_configuration.CoinsGrabIconsAnimationPath);
            var teaserReel = featureBuilderViewInfo.GetResourceReferenceByPath(_configuration.FinishAnimationPopupPath);

            var builder = SeriesActionBuilder.CreateActionBuilder();

            if (!dto.IsFirstRespin)
            {
                builder.Add(AnimateWinningCoins(dto, iconsResource, teaserReel, actionFeatureContext));
            }

            return builder.Build();
        }

        /// <summary>
        /// Resets each icon, plays the given state on it and waits, with all icons running in
        /// parallel.
        /// </summary>
        private AbstractIntervalAction WaitIconState(IEnumerable<ReelLinePositionIconInfo> icons, string state)
        {
            var builder = ParallelActionBuilder.CreateActionBuilder();

            foreach (var icon in icons)
            {
                builder.Add(WaitIconState(icon, state));
            }

            return builder.Build();
        }

        private AbstractIntervalAction WaitIconState(ReelLinePositionIconInfo iconInfo, string state)
        {
            var actionBuilder = SeriesActionBuilder.CreateActionBuilder();
            var iconAsset = GetIconAssetFromPosition(iconInfo);

            actionBuilder.Add(_gameFieldPresenter.ShowReset(iconAsset, iconInfo));
            actionBuilder.Add(_gameFieldPresenter.PlayAndWaitAll(iconAsset, state));

            return actionBuilder.Build();
        }

        /// <summary>
        /// Reveals the current coins one at a time and raises the shown total after each coin. The
        /// total starts at WinAmount minus the sum of the current amounts, so with WinAmount 50 and
        /// amounts 10 and 5 it shows 35, then 45, then 50.
        /// </summary>
        private AbstractIntervalAction AnimateWinningCoins(WitchinWinsCoinsGrabIconsAnimationModelDto dto,
                                                           ResourceReference icons,
                                                           ResourceReference teaser,
                                                           IActionFeatureContext context)
        {
            var builder = SeriesActionBuilder.CreateActionBuilder();

            // Assumes CurrentIconsAmount holds one amount per current icon in the same order,
            // because the loop reads it by the icon's index.
            double currentWin = dto.WinAmount - dto.CurrentIconsAmount.Sum();
            // The loop walks this array copy because dto.CurrentIcons is changed inside the loop;
            // iterating the list itself would skip items.
            var icon = dto.CurrentIcons.ToArray();

            // All current coins glow and then idle together before the first reveal; both groups
            // are built from the list before the loop changes it.
            builder.Add(WaitAllItemToState(dto.CurrentIcons, _configuration.GlowState));
            builder.Add(WaitAllItemToState(dto.CurrentIcons, "idle"));

            for (var i = 0; i < icon.Length; i++)
            {
                var builderParallel = ParallelActionBuilder.CreateActionBuilder();
                var u = icon[i];
                currentWin += dto.CurrentIconsAmount[i];
                // Hides the reel's own icon while the feature's copy animates at that spot, and
                // the matching call after the idle step shows it again.
                builder.Add(new ChangeReelIconVisibilityAction(_reelEngines[dto.ReelEngineIndex],u.ReelIndex,u.LineIndex,false));
                builder.Add(WaitIconState(u, _configuration.RevealState));
                // Built before u is added to PreviousIcons, so this lightning pass covers only
                // coins collected earlier and not the coin being revealed.
                builder.Add(ShowLightningAnimation(dto, icons, teaser, context, currentWin));
                builder.Add(AddTextOnIcon(u));
                builderParallel.Add(SendToState(u, "show"));
                builderParallel.Add(PlayIconSound(u));
                builder.AppendBuilder(builderParallel);
                builder.Add(SendToIdleState(u));
                builder.Add(new ChangeReelIconVisibilityAction(_reelEngines[dto.ReelEngineIndex],u.ReelIndex,u.LineIndex,true));
                // This moves the coin from current to previous while the actions are built, not
                // when they play. Later ShowLightningAnimation calls and the EndSetFunc count
                // check therefore see the updated lists.
                dto.PreviousIcons.Add(u);
                dto.CurrentIcons.Remove(u);
            }

            return builder.Build();
        }

        /// <summary>
        /// Runs in two phases: every icon is reset in parallel first, and only then do all of them
        /// play the target state and wait. No icon starts animating before all are visible.
        /// </summary>
        private AbstractIntervalAction WaitAllItemToState(IList<ReelLinePositionIconInfo> icons, string toState)
        {
            var actionBuilder = SeriesActionBuilder.CreateActionBuilder();

            var showParallelBuilder = ParallelActionBuilder.CreateActionBuilder();
            var waitParallelBuilder = ParallelActionBuilder.CreateActionBuilder();
            foreach (var icon in icons)
            {
                var iconAsset = GetIconAssetFromPosition(icon);

                showParallelBuilder.Add(_gameFieldPresenter.ShowReset(iconAsset, icon));
                waitParallelBuilder.Add(_gameFieldPresenter.PlayAndWaitAll(iconAsset, toState));
            }

            actionBuilder.AppendBuilder(showParallelBuilder);
            actionBuilder.AppendBuilder(waitParallelBuilder);

            return actionBuilder.Build();
        }

        /// <summary>
        /// Shows the teaser, moves its per-cell nodes onto the collected coins, plays the lightning
        /// and total update, and then returns the teaser to "default" so it can be reused on the
        /// next call.
        /// </summary>
        private AbstractIntervalAction ShowLightningAnimation(
            WitchinWinsCoinsGrabIconsAnimationModelDto dto,
            ResourceReference icons,
            ResourceReference teaser,
            IActionFeatureContext context,
            double winAmount)
        {
            return new SeriesAction(
                new ChangeStateAction("show", () => teaser.ControlInstance.StateMachine, false),
                UpdateTeasersPositions(context, teaser.ControlInstance, dto.PreviousIcons.ToList()),
                PlayLightningAnimation(context, icons, dto, teaser.Instance, icons, winAmount),
                new ChangeStateAction("default", () => teaser.ControlInstance.StateMachine, false));
        }

        /// <summary>
        /// Finds each collected coin's teaser node by its reel and line id, resets it and moves it
        /// to that cell's screen position. All the nodes then switch to "static" together in one
        /// parallel step.
        /// </summary>
        private AbstractIntervalAction UpdateTeasersPositions(IActionFeatureContext context,
                                                               AbstractNode node,
                                                               List<ReelLinePositionIconInfo> icons)
        {
            var list = new List<AbstractNode>(icons.Count);
            var builder = SeriesActionBuilder.CreateActionBuilder();

            foreach (var anim in icons)
            {
                var reel = anim.ReelIndex;
                var line = anim.LineIndex;
                var teaser = node.FindById<ControlNode>($"reel{anim.ReelIndex}_line{anim.LineIndex}");
                // Positions come from the coin's own game field, so coins from different fields
                // are placed with their own layout.
                var posReel = context.PositionOnReelsDto.GetPositionOnReelsEngineDto(anim.GameFieldIndex);

                list.Add(teaser);

                builder.Add(new SeriesAction(
                                new ChangeStateAction("default", () => teaser.StateMachine),
                                new ChangePositionOnReelAction(posReel, reel, line, () => teaser)));
            }

            return new SeriesAction(
                builder.Build(),
                new ChangeAllItemToStateAction(list.ToArray(), ParallelActionBuilder.CreateActionBuilder(), "static", false));
        }

        /// <summary>
        /// Raises the total first and then replays every collected coin with its lightning in
        /// parallel. The sound node is set back to "default" only after that parallel group ends.
        /// </summary>
        private AbstractIntervalAction PlayLightningAnimation(IActionFeatureContext context,
                                                               ResourceReference iconsResource,
                                                               WitchinWinsCoinsGrabIconsAnimationModelDto dto,
                                                               AbstractNode teaser,
                                                               ResourceReference icons,
                                                               double winAmount)
        {
            var builder = SeriesActionBuilder.CreateActionBuilder(dto.PreviousIcons.Count);
            var builderLightning = ParallelActionBuilder.CreateActionBuilder(dto.PreviousIcons.Count);

            var lightningSound = teaser.FindById<ControlNode>("sound_lightning");
            // Both lookups need the teaser to contain "sound_lightning" and "lighting_anim/render"
            // nodes, or the actions built below act on missing nodes.
            var renderRoot = teaser.FindById<RenderTargetNode>("lighting_anim").FindById("render");

            builder.Add(new ChangeStateAction("show", () => _winAmountContainer.StateMachine, false));
            builder.Add(new ChangeStateAction("play", () => lightningSound.StateMachine, false));

            foreach (var pos in dto.PreviousIcons)
            {
                // Each cell node is looked up inside the loop, so each state-change lambda keeps
                // its own node.
                var node = teaser.FindById<ControlNode>($"reel{pos.ReelIndex}_line{pos.LineIndex}");
                builderLightning.Add(AnimateStickyIcon(pos));
                builderLightning.Add(new WaitAndChangeStateAction("show", "default", (ControlNode)(object)renderRoot, true));
                builderLightning.Add(new ChangeStateAction("show_lightning", () => node.StateMachine));
            }

            builder.Add(new ChangeStateAction("play", () => _winAmountContainer.StateMachine, false));
            // The false flag is passed for live updates, while RecoverySetFunc passes true when it
            // restores the amount.
            builder.Add(new DispatchEventAction(_slotEventDispatcher,
                                                new CoinsGrabIconsWinAmountEvent(winAmount, false),
                                                true));
            builder.AppendBuilder(builderLightning);
            builder.Add(new ChangeStateAction("default", () => lightningSound.StateMachine, false));

            return builder.Build();
        }

        /// <summary>
        /// Creates a presenter that takes icon nodes from the given resource and places them in the
        /// coin-grab holder at positions from the reel layout. Init runs before the presenter is
        /// returned, so callers can use it right away.
        /// </summary>
        private GameFieldPresenter InitGameFieldPresenter(IActionFeatureContext actionFeatureContext,
                                                          ResourceReference iconsReference)
        {
            var iconsProvider = new ReferenceResourceProvider(iconsReference.Instance, null);

            var gameFieldPresenter = new GameFieldPresenter(new ByIconLocationPositionProvider(actionFeatureContext.PositionOnReelsDto),
                                                            _iconsFeatureHolder,
                                                            iconsProvider);
            gameFieldPresenter.Init();

            return gameFieldPresenter;
        }

        /// <summary>
        /// Does a linear scan and returns the multipliers of the first entry matching both reel and
        /// icon. If nothing matches, the result stays null.
        /// </summary>
        private IReadOnlyList<double> GetMultipliers(int reelId, int iconId)
        {
            IReadOnlyList<double> results = null;

            foreach (var scatterBucksReelInfo in _scatterBucksReelInfos)
            {
                if (scatterBucksReelInfo.ReelId == reelId && scatterBucksReelInfo.IconId == iconId)
                {
                    results = scatterBucksReelInfo.Multipliers;
                    break;
                }
            }

            return results;
        }

        /// <summary>
        /// Glows all coins in parallel and starts the animation sound in the same group, so the
        /// sound begins with the glow instead of after it.
        /// </summary>
        private AbstractIntervalAction PlayFirstWinningCoins(IEnumerable<ReelLinePositionIconInfo> icons)
        {
            var builder = SeriesActionBuilder.CreateActionBuilder();

            var parallelBuilder = ParallelActionBuilder.CreateActionBuilder();

            foreach (var icon in icons)
            {
                parallelBuilder.Add(WaitIconState(icon, _configuration.GlowState));
            }

            parallelBuilder.Add(new PlaySoundAction(_iconsAnimationSound));

            builder.AppendBuilder(parallelBuilder);

            return builder.Build();
        }

        /// <summary>
        /// Reveals any coins still in CurrentIcons and then sends the final win amount. The panel
        /// text is cleared afterwards, so the next feature starts with an empty panel.
        /// </summary>
        private AbstractIntervalAction EndSetFunc(IFeatureBuilderViewInfo featureBuilderViewInfo,
                                                  IActionFeatureContext actionFeatureContext)
        {
            var iconsReference = featureBuilderViewInfo.GetResourceReferenceByPath(_configuration.CoinsGrabIconsAnimationPath);
            var teaserReference = featureBuilderViewInfo.GetResourceReferenceByPath(_configuration.FinishAnimationPopupPath);

            var builder = SeriesActionBuilder.CreateActionBuilder();
            var dto = (WitchinWinsCoinsGrabIconsAnimationModelDto) featureBuilderViewInfo.CurrentFeatureViewDto;

            // Skips the reveal when the animate set already moved every coin to PreviousIcons
            // while building.
            if (dto.CurrentIcons.Count > 0)
            {
                builder.Add(AnimateWinningCoins(dto, iconsReference, teaserReference, actionFeatureContext));
            }

            builder.Add(new DispatchEventAction(_slotEventDispatcher,
                                                new CoinsGrabIconsWinAmountEvent(dto.WinAmount, false),
                                                true));
            builder.Add(new ChangeTextAction(string.Empty,
                                             () => _winAmountText,
                                             false));

            return builder.Build();
        }

        /// <summary>
        /// Hides the presenter's icons, detaches and disposes both resources, and then disposes the
        /// presenter. It relies on _gameFieldPresenter from an earlier set in the same run.
        /// </summary>
        private AbstractIntervalAction DisposeSetFunc(IFeatureBuilderViewInfo featureBuilderViewInfo,
                                                      IActionFeatureContext actionFeatureContext)
        {
            var iconsReference = featureBuilderViewInfo.GetResourceReferenceByPath(_configuration.CoinsGrabIconsAnimationPath);
            var teaserReference = featureBuilderViewInfo.GetResourceReferenceByPath(_configuration.FinishAnimationPopupPath);

            var builder = SeriesActionBuilder.CreateActionBuilder();

            builder.Add(_gameFieldPresenter.HideAll());
            builder.Add(new RemoveChildFromHolderAction(iconsReference.Instance, true));
            builder.Add(new RemoveChildFromHolderAction(teaserReference.Instance, true));
            builder.Add(new DisposeResourceAction(iconsReference));
            builder.Add(new DisposeResourceAction(teaserReference));

            builder.Add(_gameFieldPresenter.Dispose());

            return builder.Build();
        }

        /// <summary>
        /// Maps an icon to its asset id by its Position, so Position 7 gives "icon_7"; every other
        /// builder looks up icons through this id.
        /// </summary>
        internal string GetIconAssetFromPosition(ReelLinePositionIconInfo icon)
        {
            return $"icon_{icon.Position}";
        }
    }
}
