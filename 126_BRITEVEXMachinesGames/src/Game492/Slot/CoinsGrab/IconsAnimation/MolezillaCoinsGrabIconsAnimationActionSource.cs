/*
 * Builds the timed actions for the coin-grab icon animation feature from the current feature DTO,
 * under three set names: animation, update and recovery. OnInitialize must run before any set is
 * built, because every builder reads the bet manager, reel engines, event dispatcher, start-game
 * reel infos, icon model and scene nodes it caches. The animation set attaches the icon and teaser
 * resources to the feature holder and runs the teaser and tractor flows in an order that depends
 * on the respin. It then detaches and disposes both resources. Every value shown on an icon is the
 * total bet times the first multiplier found for that reel and icon id.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Core.Controllers.Infra.Events;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Monosyne.Fsm;
using Monosyne.Scene.V3;
using ReelsEngine;
using BRITEVEX.AnimationActions;
using BRITEVEX.AnimationActions.Hierarchy;
using BRITEVEX.AnimationActions.StateMachine;
using BRITEVEX.AnimationActions.Text;
using BRITEVEX.Machines.Games.Game492.Slot.CoinsGrab.Teasers.Events;
using BRITEVEX.Machines.Slots.Components.Actions.Sounds;
using BRITEVEX.Machines.Slots.Components.Actions.SceneExtentionActions;
using BRITEVEX.Machines.Slots.Games.Common.Actions;
using BRITEVEX.Machines.Slots.Games.Common.Actions.Builders;
using BRITEVEX.Machines.Slots.Games.Common.Features.Abstract;
using BRITEVEX.Machines.Slots.Games.Common.Features.Dto.Icons;
using BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent;
using BRITEVEX.Machines.Slots.Games.Common.GameFieldPresenter;
using BRITEVEX.Machines.Slots.Games.Common.GameFieldPresenter.Resource;
using BRITEVEX.Machines.Slots.Games.Common.ResourceManagement_new;
using BRITEVEX.Machines.Slots.Games.Common.ResourceManagement_new.Actions;
using BRITEVEX.Machines.Slots.Games.Common.SlotState.Dto;
using BRITEVEX.Machines.Slots.Games.Common.SoundManagement.Actions;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.TextValueFormatter;
using BRITEVEX.TextValueFormatter.Implementation.Container;

namespace BRITEVEX.Machines.Games.Game492.Slot.CoinsGrab.IconsAnimation
{
    #region Declarations

    /// <summary>
    /// Most state is cached once in OnInitialize, while _gameFieldPresenter is replaced each time a
    /// flow is built for a respin other than the last.
    /// </summary>
    public class MolezillaCoinsGrabIconsAnimationActionSource : FeatureActionSourceBase
    {
        /// <summary>
        /// Resolved anew on every animation build through GetResourceReferenceByPath, so each build
        /// gets its own icons and teaser references to dispose.
        /// </summary>
        private readonly string _iconsResourcePath;
        private readonly string _teaserResourcePath;

        /// <summary>
        /// Uses the one-digit, no-rounding preset, so every icon amount in this feature is
        /// formatted the same way.
        /// </summary>
        private RangeFormatContainer _rangeFormatter;
        private SoundPlayerNode _iconsAnimationSound;
        private ContainerNode _featureHolder;
        private ControlNode _winAmountContainer;
        private TextRendererNode _winAmountText;
        private BetManager _betManager;
        private GameFieldPresenter _gameFieldPresenter;
        private List<ReelEngine> _reelEngines;
        /// <summary>
        /// Taken from the start-game response at initialization and only read afterwards, by
        /// GetMultipliers.
        /// </summary>
        private ScatterBucksReelInfo[] _scatterBucksReelInfos;
        private IIconModel _iconModel;
        private BRITEVEX.SlotEventDispatcher.ISlotEventDispatcher _slotEventDispatcher;

        public MolezillaCoinsGrabIconsAnimationActionSource(string iconsResourcePath, string teaserResourcePath)
        {
            _iconsResourcePath = iconsResourcePath;
            _teaserResourcePath = teaserResourcePath;
        }
        #endregion

        /// <summary>
        /// Each entry maps a set name to the builder that turns the feature view info and action
        /// context into one composed action.
        /// </summary>
        protected override Dictionary<string, Func<IFeatureBuilderViewInfo, IActionFeatureContext, AbstractIntervalAction>> FillAnimationSets()
        {
            return new Dictionary<string, Func<IFeatureBuilderViewInfo, IActionFeatureContext, AbstractIntervalAction>>
                {
                    {"Anim Set", AnimIconsSetFunc},
                    {"Update Set", UpdateSetFunc},
                    {"Recovery Set", RecoverySetFunc}
                };
        }

        /// <summary>
        /// Node lookups are by fixed names in the root and sound scenes. LINQ First throws
        /// InvalidOperationException if no SoundPlayerNode sits under "icon_cg". The win text node
        /// is searched inside the win amount container, so that container must be found first.
        /// </summary>
        protected override void OnInitialize(IFeatureInitializeContext featureInitializeContext)
        {
            _betManager = featureInitializeContext.BetManager;
            _reelEngines = featureInitializeContext.ReelEngines.ToList();
            _slotEventDispatcher = featureInitializeContext.EventDispatcher;
            _scatterBucksReelInfos = featureInitializeContext.StartGameResponse.ScatterBucksReelInfos;
            // Only the icon model at index 1 is used; its icons receive the amount texts in the
            // update and replace steps.
            _iconModel = featureInitializeContext.IconModels[1];

            _rangeFormatter = new RangeFormatContainer(RangeFormatterInfoPresets.OneDigitNoRoundingRangeFormatterInfos);
            _featureHolder = featureInitializeContext.RootScene.BfSearch<ContainerNode>("feature_holder_coingrab");
            _iconsAnimationSound = featureInitializeContext.SoundScene.BfSearch<ContainerNode>("icon_cg").FindByType<SoundPlayerNode>().First();
            _winAmountContainer = featureInitializeContext.RootScene.BfSearch<ControlNode>("win_amount");
            _winAmountText = _winAmountContainer.BfSearch<TextRendererNode>("numm_fs");
        }

        private AbstractIntervalAction AnimIconsSetFunc(IFeatureBuilderViewInfo featureBuilderViewInfo, IActionFeatureContext actionFeatureContext)
        {
            // The cast throws InvalidCastException if the current DTO is of another type.
            var dto = (MolezillaCoinsGrabIconsAnimationModelDto)featureBuilderViewInfo.CurrentFeatureViewDto;
            var icons = featureBuilderViewInfo.GetResourceReferenceByPath(_iconsResourcePath);
            var teaser = featureBuilderViewInfo.GetResourceReferenceByPath(_teaserResourcePath);

            var builder = SeriesActionBuilder.CreateActionBuilder();
            builder.Add(new AddChildToHolderAction(_featureHolder, icons.Instance));
            builder.Add(new AddChildToHolderAction(_featureHolder, teaser.Instance));
            // The win amount panel is shown before either flow, so the event dispatched later
            // updates a visible panel.
            builder.Add(new ChangeStateAction("show",()=>_winAmountContainer.StateMachine));

            // On the first respin the old win text is cleared and the tractors play before the
            // teasers. Every later respin plays the teasers first. On the last respin the teaser
            // flow is empty and the tractor flow only dispatches the win amount event.
            if (dto.IsFirstRespin)
            {
                builder.Add(new ChangeTextAction(string.Empty, () => _winAmountText));
                builder.Add(PlayTractorsFlow(dto, icons, actionFeatureContext));
                builder.Add(PlayTeasersFlow(dto, teaser, icons, actionFeatureContext));
            }
            else
            {
                builder.Add(PlayTeasersFlow(dto, teaser, icons, actionFeatureContext));
                builder.Add(PlayTractorsFlow(dto, icons, actionFeatureContext));
            }

            // Both instances are detached from the holder before their resources are disposed, and
            // only after every flow step has finished.
            builder.Add(new RemoveChildFromHolderAction(icons.Instance));
            builder.Add(new RemoveChildFromHolderAction(teaser.Instance));
            builder.Add(new DisposeResourceAction(icons));
            builder.Add(new DisposeResourceAction(teaser));

            return builder.Build();
        }

        /// <summary>
        /// Rewrites the amount text on the icon model for every non-jackpot current icon, all in
        /// parallel. For example, a total bet of 2 and a first multiplier of 5 give the formatted
        /// value of 10.
        /// </summary>
        private AbstractIntervalAction UpdateSetFunc(IFeatureBuilderViewInfo featureBuilderViewInfo, IActionFeatureContext actionFeatureContext)
        {
            var dto = (MolezillaCoinsGrabIconsAnimationModelDto)featureBuilderViewInfo.CurrentFeatureViewDto;
            var builder = ParallelActionBuilder.CreateActionBuilder();
            foreach (var icon in dto.CurrentIcons)
            {
                if (MolezillaConstants.JackpotIconIds.Contains(icon.IconId)) continue;
                // First throws InvalidOperationException when the icon id has no entry in the
                // animation mapping.
                var stickyIconId = MolezillaConstants.CoinsGrabIconsAnimationMapping.First(id => id.Key == icon.IconId).Value;
                builder.Add(new ChangeTextAction(_rangeFormatter.Format(_betManager.TotalBet * GetMultipliers(icon.ReelIndex,icon.IconId).First()),
                    () => _iconModel.Icon(icon.ReelIndex, stickyIconId)));
            }
            return builder.Build();
        }

        /// <summary>
        /// Restores the display without animation: it dispatches the win amount event with its flag
        /// set to true and shows the panel in parallel. No resources are attached here.
        /// </summary>
        private AbstractIntervalAction RecoverySetFunc(IFeatureBuilderViewInfo featureBuilderViewInfo, IActionFeatureContext actionFeatureContext)
        {
            var dto = (MolezillaCoinsGrabIconsAnimationModelDto)featureBuilderViewInfo.CurrentFeatureViewDto;
            return new ParallelInterval(
                    new DispatchEventAction(_slotEventDispatcher, new CoinsGrabIconsWinAmountEvent(dto.CoinsAmount, true)),
                    new ChangeStateAction("show", () => _winAmountContainer.StateMachine));

        }

        /// <summary>
        /// Each presenter places icons through the positions in this context, draws into the
        /// feature holder and takes its icon nodes from the given icons instance. It is initialized
        /// before any of its actions are built.
        /// </summary>
        private GameFieldPresenter InitGameFieldPresenter(IActionFeatureContext actionFeatureContext, ResourceReference iconsReference)
        {
            var iconsProvider = new ReferenceResourceProvider(iconsReference.Instance);
            var gameFieldPresenter = new GameFieldPresenter(new ByIconLocationPositionProvider(actionFeatureContext.PositionOnReelsDto), _featureHolder, iconsProvider);
            gameFieldPresenter.Init();
            return gameFieldPresenter;
        }

        private AbstractIntervalAction PlayTractorsFlow(MolezillaCoinsGrabIconsAnimationModelDto dto, ResourceReference icons, IActionFeatureContext context)
        {
            // The presenter is assigned before the series is built, so the animate, replace and
            // hide helpers, which read the field, capture this instance. Its Dispose action is the
            // last step of the series.
            if (!dto.IsLastRespin)
            {
                _gameFieldPresenter = InitGameFieldPresenter(context, icons);
                // Order matters: the overlay animation plays, the reel icons are swapped to their
                // mapped draw ids underneath, the overlays are hidden, and then the presenter is
                // disposed.
                return new SeriesAction(PlayTractorsAnim(dto.CurrentIcons, icons.Instance),
                ReplaceIcons(dto.CurrentIcons, _reelEngines[dto.ReelEngineIndex]),
                HideIcons(dto.CurrentIcons),
                _gameFieldPresenter.Dispose());
            }

            // On the last respin there is no tractor animation, only the event carrying the coin
            // amount.
            return new DispatchEventAction(_slotEventDispatcher, new CoinsGrabIconsWinAmountEvent(dto.CoinsAmount, false));
        }

        private AbstractIntervalAction PlayTeasersFlow(MolezillaCoinsGrabIconsAnimationModelDto dto, ResourceReference teaser, ResourceReference icons, IActionFeatureContext context)
        {
            // As in the tractor flow, the field is reassigned first so PlayTeaserAnim builds
            // against the new presenter.
            if(!dto.IsLastRespin)
            {
                _gameFieldPresenter = InitGameFieldPresenter(context, icons);
                return new SeriesAction(
                    new ChangeStateAction("show", () => teaser.ControlInstance.StateMachine),
                    UpdateTeasersPositions(context, teaser.ControlInstance, dto.PreviousIcons.ToList()),
                    PlayTeaserAnim(dto, teaser.Instance, icons.Instance),
                    _gameFieldPresenter.Dispose());
            }
            return new EmptyIntervalAction();
        }

        private AbstractIntervalAction UpdateTeasersPositions(IActionFeatureContext context, AbstractNode node, List<ReelLinePositionIconInfo> icons)
        {
            var usedTeaser = new List<AbstractNode>(icons.Count);
            var updateTeasersPositionsBuilder = ParallelActionBuilder.CreateActionBuilder();
            foreach (var icon in icons)
            {
                var reelIndex = icon.ReelIndex;
                var stateIndex = icon.LineIndex;
                var teaser = node.FindById<ControlNode>(string.Format("reel{0}_line{1}", icon.ReelIndex, icon.LineIndex));

                // Positions are taken per game field index, so icons on different game fields are
                // placed with their own reel geometry.
                var positionsOnReels = context.PositionOnReelsDto.GetPositionOnReelsEngineDto(icon.GameFieldIndex);
                usedTeaser.Add(teaser);

                updateTeasersPositionsBuilder.Add(new SeriesAction(
                    new ChangeStateAction("default", () => teaser.StateMachine),
                    new ChangePositionOnReelAction(positionsOnReels, reelIndex, stateIndex, () => teaser)));
            }
            return new SeriesAction(updateTeasersPositionsBuilder.Build(),
                new ChangeAllItemToStateAction(usedTeaser.ToArray(), ParallelActionBuilder.CreateActionBuilder(), "static"));
        }

        /// <summary>
        /// First the win panel is shown, the lightning sound starts and the panel plays, and then
        /// the win amount event is dispatched. After that, the per-icon pumpkin animations,
        /// renderer state changes and teaser lightning all run in one parallel block. The builder
        /// capacities are sized by the count of previous icons.
        /// </summary>
        private AbstractIntervalAction PlayTeaserAnim(MolezillaCoinsGrabIconsAnimationModelDto dto, AbstractNode teaser, AbstractNode icons)
        {
            var builder = SeriesActionBuilder.CreateActionBuilder(dto.PreviousIcons.Count);
            var animPumpkinDispatchBuilder = ParallelActionBuilder.CreateActionBuilder(dto.PreviousIcons.Count);
            var lightningSound = teaser.FindById<ControlNode>("sound_lightning");
            var winAmountRenderer = teaser.FindById<RenderTargetNode>("lighting_anim").FindById("render");

            builder.Add(new ChangeStateAction("show", () => _winAmountContainer.StateMachine));
            builder.Add(new ChangeStateAction("play", () => lightningSound.StateMachine));

            foreach (var icon in dto.PreviousIcons)
            {
                var teasers = teaser.FindById<ControlNode>(string.Format("reel{0}_line{1}", icon.ReelIndex, icon.LineIndex));

                animPumpkinDispatchBuilder.Add(PlayPumpkinAnim(icon, icons));
                // The same renderer node gets one show-then-default action for each previous icon.
                animPumpkinDispatchBuilder.Add(new WaitAndChangeStateAction(
                    "show",
                    "default",
                    (ControlNode)winAmountRenderer));
                animPumpkinDispatchBuilder.Add(new ChangeStateAction("show_lightning", () => teasers.StateMachine));
            }

            builder.Add(new ChangeStateAction("play", () => _winAmountContainer.StateMachine));
            builder.Add(new DispatchEventAction(_slotEventDispatcher, new CoinsGrabIconsWinAmountEvent(dto.CoinsAmount, false)));
            builder.Add(animPumpkinDispatchBuilder.Build());

            return builder.Build();
        }

        /// <summary>
        /// Runs in parallel for every icon: the amount text on non-jackpot icons, then show, play
        /// "show" and wait, then reset at its position. One sound action is added per icon, so
        /// several icons queue several plays.
        /// </summary>
        private AbstractIntervalAction PlayTractorsAnim(IEnumerable<ReelLinePositionIconInfo> icons, AbstractNode node)
        {
            var playPumpkinAnimActionBuilder = ParallelActionBuilder.CreateActionBuilder();
            foreach (var icon in icons)
            {
                var iconName = string.Format("icon_{0}", icon.IconId);
                if (!MolezillaConstants.JackpotIconIds.Contains(icon.IconId))
                {
                    var animIconTextNode = node.BfSearch<ControlNode>(iconName).BfSearch<BitmapTextNode>("txt");
                    playPumpkinAnimActionBuilder.Add(new ChangeTextAction(_rangeFormatter.Format(_betManager.TotalBet * GetMultipliers(icon.ReelIndex,icon.IconId).First()), () => animIconTextNode));
                }
                
                playPumpkinAnimActionBuilder.Add(new SeriesAction(_gameFieldPresenter.Show(iconName, icon),
                    _gameFieldPresenter.PlayAndWaitAll(iconName, "show"),
                    _gameFieldPresenter.ShowReset(iconName, icon)));

                playPumpkinAnimActionBuilder.Add(new PlaySoundAction(_iconsAnimationSound));
            }
            return playPumpkinAnimActionBuilder.Build();
        }

        /// <summary>
        /// Uses the mapped id when the mapping has the icon and the icon's own id when it does not.
        /// The reverse lookup then recovers the mapping key so the multiplier is found under the
        /// original id. For example, if the mapping held 7 → 17, icon 7 would show icon_17 with the
        /// multiplier of icon 7.
        /// </summary>
        private AbstractIntervalAction PlayPumpkinAnim(ReelLinePositionIconInfo icon, AbstractNode content)
        {
            var builder = SeriesActionBuilder.CreateActionBuilder();
            var replaceIconId = MolezillaConstants.CoinsGrabIconsAnimationMapping.ContainsKey(icon.IconId)?MolezillaConstants.CoinsGrabIconsAnimationMapping[icon.IconId]:icon.IconId;
            var iconName = string.Format("icon_{0}", replaceIconId);
            if (!MolezillaConstants.JackpotIconIds.Contains(replaceIconId))
            {
                // First throws InvalidOperationException when no mapping key has replaceIconId as
                // its value.
                var stickyIconId = MolezillaConstants.CoinsGrabIconsAnimationMapping.First(id => id.Value == replaceIconId).Key;
                var currentValue = _betManager.TotalBet * GetMultipliers(icon.ReelIndex,stickyIconId).First();
                var textNode = content.BfSearch<ControlNode>(iconName).BfSearch<BitmapTextNode>("txt");
                builder.Add(new ChangeTextAction(_rangeFormatter.Format(currentValue), () => textNode));
            }
            // Unlike the tractor path, the icon is hidden after its animation rather than reset.
            builder.Add(_gameFieldPresenter.Show(iconName, icon));
            builder.Add(_gameFieldPresenter.PlayAndWaitAll(iconName, "show"));
            builder.Add(_gameFieldPresenter.Hide(icon));
            return builder.Build();
        }

        /// <summary>
        /// Changes the draw id of every current icon, jackpot icons included; only non-jackpot
        /// icons also get amount text. FirstOrDefault yields a default pair when the id has no
        /// mapping, so the draw id becomes 0.
        /// </summary>
        private AbstractIntervalAction ReplaceIcons(IEnumerable<ReelLinePositionIconInfo> icons, ReelEngine reelEngine)
        {
            var replaceIconsActionBuilder = ParallelActionBuilder.CreateActionBuilder();
            foreach (var icon in icons)
            {
                var stickyIconId = MolezillaConstants.CoinsGrabIconsAnimationMapping.FirstOrDefault(id => id.Key == icon.IconId).Value;
                replaceIconsActionBuilder.Add(new ChangeReelIconDrawIdAction(reelEngine, stickyIconId, icon.ReelIndex, icon.LineIndex));
                if (!MolezillaConstants.JackpotIconIds.Contains(icon.IconId))
                    replaceIconsActionBuilder.Add(new ChangeTextAction(_rangeFormatter.Format(_betManager.TotalBet * GetMultipliers(icon.ReelIndex, icon.IconId).First()), () => _iconModel.Icon(icon.ReelIndex, stickyIconId)));
            }
            return replaceIconsActionBuilder.Build();
        }

        /// <summary>
        /// Each overlay icon is hidden and its animation returned to "default", all in parallel.
        /// </summary>
        private AbstractIntervalAction HideIcons(IEnumerable<ReelLinePositionIconInfo> icons)
        {
            var hideIconsActionBuilder = ParallelActionBuilder.CreateActionBuilder();
            foreach (var icon in icons)
            {
                hideIconsActionBuilder.Add(_gameFieldPresenter.Hide(icon));
                hideIconsActionBuilder.Add(_gameFieldPresenter.PlayAll(string.Format("icon_{0}", icon.IconId), "default"));
            }

            return hideIconsActionBuilder.Build();
        }

        /// <summary>
        /// Scans linearly and returns the multipliers of the first info matching both reel and icon
        /// id, or null when none matches.
        /// </summary>
        private IReadOnlyList<double> GetMultipliers(int reelId, int iconId)
        {
            IReadOnlyList<double> multipliers = null;

            foreach (var info in _scatterBucksReelInfos)
            {
                if (info.ReelId != reelId || info.IconId != iconId) continue;
                multipliers = info.Multipliers;
                break;
            }

            return multipliers;
        }
    }
}
