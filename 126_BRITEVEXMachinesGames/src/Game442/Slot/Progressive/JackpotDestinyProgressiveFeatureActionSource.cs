/*
 * Builds the animation actions for a progressive feature in which tiles on the game field break,
 * an object flies from each broken tile to a level of a progress bar, and those levels then
 * animate. OnInitialize caches the scene nodes, sounds and random source that every later builder
 * reads, so it has to run before either animation set is requested. FillAnimationSets maps "Start
 * Set" to a restore of the static state taken from the model, and "Anim Set" to a full sequence
 * that applies that same start state first and then runs break, fly and level phases in order.
 * Tile and level nodes are looked up by the numeric suffix of their ids.
 */
using System;
using Monosyne;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using NotNullAttribute = JetBrains.Annotations.NotNullAttribute;
using System.Linq;
using Autofac;
using Linq.Extras;
using Machines.Renvatra.Machines.Games.Game442.Slot.Views.BaseView;
using Monosyne.Actions.Interval;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using BRITEVEX.Machines.Renvatra.Actions;
using BRITEVEX.Machines.Slots.Games.Common.Actions;
using BRITEVEX.Machines.Slots.Games.Common.Actions.Builders;
// using BRITEVEX.Machines.Slots.Games.Common.Core.Model.Icons; (a namespace the program does not hold; nothing of it is used here)
using BRITEVEX.Machines.Slots.Games.Common.Features.Abstract;
using BRITEVEX.Machines.Slots.Games.Common.Features.Common.Views;
using BRITEVEX.Machines.Slots.Games.Common.Features.Dto.Icons;
using BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent;
using BRITEVEX.Machines.Slots.Games.Common.GameFieldPresenter;
using BRITEVEX.Machines.Slots.Games.Common.GameFieldPresenter.Resource;
using BRITEVEX.Machines.Slots.Games.Common.ViewContextDrivenFramePulse;
using BRITEVEX.AnimationActions.StateMachine;
using BRITEVEX.Machines.Slots.Components.Actions;
using BRITEVEX.Machines.Utils;

namespace BRITEVEX.Machines.Games.Game442.Slot.Progressive
{
    public class JackpotDestinyProgressiveFeatureActionSource : FeatureActionSourceBase
    {
        /// <summary>
        /// Tile nodes keyed by the number parsed from their "item_N" id; these keys are compared
        /// with ReelLinePositionIconInfo.Position.
        /// </summary>
        private Dictionary<int, ControlNode> _tiles;
        /// <summary>
        /// Progress bar level nodes keyed by the number parsed from their "level_N" id; progressive
        /// item ids from the model index into this map.
        /// </summary>
        private Dictionary<int, ControlNode> _progressBarItems;
        private ContainerNode _featureHolder;

        private ControlNode _tileUpp;
        private AbstractNode _flyObjectContainer;
        private ControlNode _flyObjectHolder;

        /// <summary>
        /// Taken from the initialize context and used only to shuffle which level each fly object
        /// targets.
        /// </summary>
        private Random _random;
        private ControlNode _progressBarHolder;

        private SoundNode _levelSound;
        private SoundNode _flySound;
        private StreamingNode _breackSound;

        [NotNull]
        protected override Dictionary<string, Func<IFeatureBuilderViewInfo, IActionFeatureContext, AbstractIntervalAction>> FillAnimationSets()
        {
            return new Dictionary<string, Func<IFeatureBuilderViewInfo, IActionFeatureContext, AbstractIntervalAction>>
            {
                {"Anim Set", AnimSetFunc},
                {"Start Set", StartSetFunc},
            };
        }

        protected override void OnInitialize(IFeatureInitializeContext featureInitializeContext)
        {
            _featureHolder = featureInitializeContext.RootScene.FindById<ControlNode>("holder_feature");

            _flyObjectHolder = featureInitializeContext.RootScene.FindById<ControlNode>("fly_icon_holder");
            _tileUpp = featureInitializeContext.RootScene.FindById<ControlNode>("tiles_upper");
            _flyObjectContainer = featureInitializeContext.RootScene.FindById<ControlNode>("fly_objects");

            _progressBarHolder = featureInitializeContext.RootScene.FindById<ControlNode>("progress_bar_holder");

            // ToDictionary throws on two children whose ids end in the same number, so each tile
            // suffix must be unique; the same holds for the level items below.
            _tiles = featureInitializeContext.RootScene.FindById<ControlNode>("tiles")
                           .GetAllChildByPattern<ControlNode>("item_{0}", 0)
                           .ToDictionary(tile => GetValue(tile.Id), tile => tile);

            _progressBarItems = _progressBarHolder.GetAllChildByPattern<ControlNode>("level_{0}", 0)
                                                  .ToDictionary(item => GetValue(item.Id), item => item);

            _random = featureInitializeContext.Random;

            // First() throws when the sound holder has no node of the expected type, so each of
            // the three holders must contain one.
            _breackSound = featureInitializeContext.SoundScene.FindById<ControlNode>("break_sound").FindByType<StreamingNode>().First();
            _flySound = featureInitializeContext.SoundScene.FindById<ControlNode>("fly_sound").FindByType<SoundNode>().First();
            _levelSound = featureInitializeContext.SoundScene.FindById<ControlNode>("level_sound").FindByType<SoundNode>().First();
        }

        [NotNull]
        private AbstractIntervalAction StartSetFunc([NotNull] IFeatureBuilderViewInfo viewInfo, [NotNull] IActionFeatureContext featureContext)
        {
            var model = (JackpotDestinyProgressiveModelDto)viewInfo.CurrentFeatureViewDto;

            return SetStartStates(
                model.BrokenTiles,
                model.RestoredProgressiveItemsIds);
        }

        [NotNull]
        private AbstractIntervalAction AnimSetFunc([NotNull] IFeatureBuilderViewInfo viewInfo, [NotNull] IActionFeatureContext featureContext)
        {
            var model = (JackpotDestinyProgressiveModelDto)viewInfo.CurrentFeatureViewDto;

            ReelLinePositionIconInfo[] breakingTiles = model.BreakingTiles;

            // With nothing breaking this turn there is no fly or level phase, so only the static
            // state is applied and no presenters are created.
            if (breakingTiles.Length == 0)
            {
                return SetStartStates(
                    model.BrokenTiles,
                    model.RestoredProgressiveItemsIds);
            }

            // Copied to an array because it is passed to several builders and its length is
            // checked against the breaking tiles.
            int[] progressiveItemsIds = model.AnimatedProgressiveItemsIds.ToArray();

            // One presenter places copies of the upper tile template at the breaking positions; a
            // second one places fly objects, each on its own holder.
            var tilesHolderPresenter = new GameFieldPresenter(
                new ByIconLocationPositionProvider(featureContext.PositionOnReelsDto),
                _featureHolder,
                new ReferenceResourceProvider(_tileUpp));

            tilesHolderPresenter.Init();

            var flyObjectPresenter = new GameFieldPresenter(
                new ByIconLocationPositionProvider(featureContext.PositionOnReelsDto),
                _flyObjectHolder,
                new ReferenceResourceProvider(_flyObjectContainer));

            flyObjectPresenter.Init();

            // The length of the fly object's "show" state is reused as the duration of each move
            // to its target level.
            float flyObjectDuration = _flyObjectContainer.FindById<ControlNode>("fly_key").FindStateDuration("show");

            // The order matters: start states first so unbroken tiles read "default", then the
            // overlays are shown at the breaking positions, tiles break, the upper tiles animate
            // and are removed, objects fly, levels animate, and the bar returns to "static" before
            // an optional wait on "win".
            return SeriesActionBuilder.CreateActionBuilder()
                  .AddAction(SetStartStates(model.BrokenTiles, model.RestoredProgressiveItemsIds))
                  .AddActions(PrepareTilesUpperPresenter(breakingTiles, tilesHolderPresenter))
                  .AddActions(PrepareFlyObjectsPresenter(breakingTiles, flyObjectPresenter))


                  .Append(CreateBreakTilesActionBuilder(breakingTiles))
                  .AddAction(new PlaySoundOnceAction(() => _breackSound))
                  .AddAction(tilesHolderPresenter.PlayAndWaitAll("item_key", "anim"))
                  .AddActions(
                      tilesHolderPresenter.HideAll(),
                      tilesHolderPresenter.Dispose())

                  .AddAction(new PlaySoundOnceAction(() => _flySound))
                  .Append(CreateFlyObjectsActionBuilder(breakingTiles, flyObjectPresenter, progressiveItemsIds, flyObjectDuration))
                  .AddAction(new PlaySoundOnceAction(() => _levelSound))
                  .AddActions(
                      flyObjectPresenter.PlayAll("fly_key", "hide"),
                      flyObjectPresenter.HideAll(),
                      flyObjectPresenter.Dispose())
                  .Append(CreateProgressiveAnimationActionBuilder(progressiveItemsIds))
                  .AddAction(new ChangeStateAction("static", () => _progressBarHolder.StateMachine))
                  .AddActionIf(model.ProgressiveCompleted, new WaitStateAction("win", () => _progressBarHolder.StateMachine))
                  .Build();
        }


        /// <summary>
        /// Puts every tile and every progress level into its resting state in one parallel group,
        /// so the result shows the whole board regardless of what was animated before.
        /// </summary>
        [NotNull]
        private AbstractIntervalAction SetStartStates([NotNull] ReelLinePositionIconInfo[] tilesCollection, [NotNull] int[] progressiveItemsIds)
        {
            IActionBuilder parallelTilesActionBuilder = ParallelActionBuilder.CreateActionBuilder();

            // A tile is hidden when any entry in the collection has its key as Position, otherwise
            // it is reset to "default"; for example with broken positions {2, 7}, tiles 2 and 7
            // get "hide" and the rest "default".
            AbstractIntervalAction[] changeTileStateActions = _tiles.Select(
                tile => new ChangeStateAction(tilesCollection.Any(bt => bt.Position == tile.Key) ? "hide" : "default", () => tile.Value.StateMachine))
                                                                    .ToArray();

            IActionBuilder parallelTilesAnimationActionBuilder = parallelTilesActionBuilder.AddActions(changeTileStateActions);

            // Levels listed in the ids get "restore", all others "default".
            AbstractIntervalAction[] changeItemStateActions = _progressBarItems.Select(
                item => new ChangeStateAction(progressiveItemsIds.Contains(item.Key) ? "restore" : "default", () => item.Value.StateMachine))
                                                                               .ToArray();

            return parallelTilesAnimationActionBuilder.AddActions(changeItemStateActions).Build();
        }

        [NotNull]
        private IActionBuilder CreateProgressiveAnimationActionBuilder([NotNull] int[] progressiveItemsIds)
        {
            // Each listed level plays its "anim" state, all in parallel.
            AbstractIntervalAction[] actionSetCollection = progressiveItemsIds.Select(BuildProgressiveAnimation).ToArray();

            return ParallelActionBuilder.CreateActionBuilder().AddActions(actionSetCollection);
        }

        [NotNull]
        private IActionBuilder CreateFlyObjectsActionBuilder(
            [NotNull] ReelLinePositionIconInfo[] breakingTiles,
            [NotNull] GameFieldPresenter flyObjectPresenter,
            [NotNull] int[] progressiveItemsIds,
            float duration)
        {
            // Each breaking tile consumes exactly one level from the stack below, so the counts
            // must match or Pop would run out or levels would be left unused.
            CodeContract.Requires<ArgumentException>(breakingTiles.Length == progressiveItemsIds.Length, "Count of breaking tiles and progressive items is different.");
            // Sorting by a random key shuffles the levels; with tiles A, B and levels {3, 5}, the
            // shuffle might give a stack that pops 5 then 3, so A flies to level 5 and B to level
            // 3.
            Stack<int> shuffledProgressiveItemsIds = progressiveItemsIds.OrderBy(p => _random.Next()).ToStack();

            // ToArray makes every Pop happen now while the action is built, giving each tile a
            // distinct target; the moves run alongside the show animation, whose length they
            // share.
            return ParallelActionBuilder.CreateActionBuilder()
                                        .AddAction(flyObjectPresenter.PlayAndWaitAll("fly_key", "show"))
                                        .AddActions(breakingTiles.Select(tile => BuildFlyObjectAnimation(tile, flyObjectPresenter, GetPinCenter(shuffledProgressiveItemsIds), duration)).ToArray());
        }

        [NotNull]
        private IActionBuilder CreateBreakTilesActionBuilder(ReelLinePositionIconInfo[] breakingTiles)
        {
            // Every breaking tile gets its own break action, all placed in one parallel group.
            return ParallelActionBuilder.CreateActionBuilder().AddActions(breakingTiles.Select(BuildBreakTileAnimation).ToArray());
        }

        [NotNull]
        private static AbstractIntervalAction[] PrepareFlyObjectsPresenter([NotNull] ReelLinePositionIconInfo[] breakingTiles, [NotNull] GameFieldPresenter flyObjectPresenter)
        {
            // Places one fly object at each breaking tile's location before anything moves.
            return breakingTiles.Select(tile => flyObjectPresenter.Show("fly_key", tile)).ToArray();
        }

        [NotNull]
        private static AbstractIntervalAction[] PrepareTilesUpperPresenter([NotNull] ReelLinePositionIconInfo[] breakingTiles, [NotNull] GameFieldPresenter tilesUpperPresenter)
        {
            return breakingTiles.Select(tile => tilesUpperPresenter.Show("item_key", tile)).ToArray();
        }

        [NotNull]
        private ContainerNode GetPinCenter([NotNull] Stack<int> progressiveItemsIds)
        {
            // Removes the level it returns, which is what keeps targets from repeating.
            int level = progressiveItemsIds.Pop();
            // Throws KeyNotFoundException when the level has no matching "level_N" item.
            ControlNode item = _progressBarItems[level];
            // The object lands on this "target_holder" child of the level item, not on the item
            // itself.
            return item.FindById<ContainerNode>("target_holder");
        }

        private AbstractIntervalAction BuildFlyObjectAnimation(
            [NotNull] IIconLocation location,
            [NotNull] GameFieldPresenter flyObjectPresenter,
            [NotNull] ContainerNode pinCenter,
            float duration)
        {
            return flyObjectPresenter.MoveToPinCenter("fly_key", location, pinCenter, duration);
        }

        private AbstractIntervalAction BuildProgressiveAnimation(int level)
        {
            // The state machine is fetched inside the lambda, so it is resolved when the action
            // runs rather than when it is built.
            return new WaitStateAction("anim", () => _progressBarItems[level].StateMachine);
        }

        private AbstractIntervalAction BuildBreakTileAnimation([NotNull] ReelLinePositionIconInfo icon)
        {
            // The tile is found by icon position; a position with no matching "item_N" tile throws
            // here while the sequence is being built.
            return new WaitAndChangeStateAction("anim", "hide", _tiles[icon.Position], true);
        }

        [SuppressMessage("ReSharper", "PossibleNullReferenceException")]
        private static int GetValue([NotNull] string x)
        {
            string separator = "_";
            return int.Parse(x.Substring(x.LastIndexOf(separator) + separator.Length));
        }
    }
}
