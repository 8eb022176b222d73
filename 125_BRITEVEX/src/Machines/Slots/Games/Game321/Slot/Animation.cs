/*
 * Plays the snowball wild feature: for each new snowball wild in the view reels, a character
 * animation and a snowball throw turn that cell into a sticky wild. The activator builds the whole
 * action plan when asked. While doing so it rewrites the view reels in place and hooks a one-time
 * slots-stopped handler that swaps the stopped icons for the additional sticky wild. The component
 * creates the activator in OnInitialize and registers the additional wild with the wild list, icon
 * model and draw order. It also puts wild cleanup in front of the end-of-free-spins transition.
 * Game mania keeps sticky wilds between spins.
 */
namespace BRITEVEX.Machines.Slots.Games.Game321.Slot
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Monosyne;
    using Monosyne.Actions;
    using Monosyne.Actions.Interval;
    using Monosyne.Entities;
    using Monosyne.Ext;
    using Monosyne.Scene.V3;
    using global::ReelsEngine;
    using global::ReelsEngine.Components;
    using Machines.Slots.Components;
    using Machines.Slots.Components.Events;
    using Machines.Slots.Components.Infra;
    using Machines.Slots.Games.Common.StickyIcons;

    internal class AllStarsChristmasSnowballAnimationActivator
    {
        /// <summary>
        /// There is one snowball node per cell, named snowball_0 to snowball_14; a cell whose index
        /// reaches 15 has no node.
        /// </summary>
        private const int SnowballCount = 15;
        private const int LucyhDuration = 950;
        private const int IconDuration = 2000;
        private const int BallThrowDelay = 200;
        private const string ShowState = "show";
        private const string DefaultState = "default";
        private readonly Random _random;
        private readonly MachinesEventAggregator _eventAggregator;
        private readonly bool _gameManiaEnabled;
        private readonly Info.SlotParams _slotParams;
        private readonly ReelEngine _engine;
        private readonly ControlNode _lucy;
        private readonly SoundPlayerNode _ballThrowSound;
        private readonly SlotStateProvider _slotState;
        private readonly List<ControlNode> _snowballs = new List<ControlNode>();
        /// <summary>
        /// Applied only during free spins, to icons 3 to 6 of the view reels, after the snowball
        /// wilds have been replaced.
        /// </summary>
        private readonly Dictionary<int, int> _replaceIconMap = new Dictionary<int, int> { { 3, 19 }, { 4, 20 }, { 5, 21 }, { 6, 22 } };

        public AllStarsChristmasSnowballAnimationActivator(GameEnvironment gameEnvironment, MachinesEventAggregator eventAggregator, bool gameManiaEnabled, Info.SlotParams slotParams)
        {
            _eventAggregator = eventAggregator;
            _gameManiaEnabled = gameManiaEnabled;
            _slotParams = slotParams;
            _engine = gameEnvironment.ReelEngine;
            _slotState = gameEnvironment.SlotState;
            _random = gameEnvironment.RootScene.Game.Random;
            _lucy = gameEnvironment.RootScene.FindById<ControlNode>("lucy");
            // The throw sound is the first SoundPlayerNode child of the ball_throw container.
            _ballThrowSound = gameEnvironment.RootScene.FindById<ContainerNode>("ball_throw").GetFirstChild<SoundPlayerNode>();
            for (var i = 0; i < SnowballCount; i++)
            {
                _snowballs.Add(gameEnvironment.RootScene.FindById<ControlNode>($"snowball_{i}"));
            }
        }

        private int GetSnowballIndex(int reel, int line)
        {
            return reel + (line * _slotParams.SlotColumns);
        }

        public AbstractIntervalAction ActivateWildAnimation(List<List<int>> viewReels, List<List<int>> spinedReels)
        {
            var actions = new List<AbstractIntervalAction>();
            var entities = new List<Tuple<int, int>>();
            for (var i = 0; i < viewReels.Count; i++)
            {
                var reel = viewReels[i];
                for (var j = 0; j < reel.Count; j++)
                {
                    var icon = reel[j];
                    // Cells that already hold a sticky wild are skipped, so under game mania a
                    // wild kept from an earlier spin is not thrown at again.
                    if (!AllStarsChristmasConstants.SnowballWilds.Contains(icon) || _engine.GetStickyIconEntity(i, j, AllStarsChristmasConstants.StickyWildIndex) != null)
                    {
                        continue;
                    }

                    // Copies for the closures: the for-loop variables are shared by all
                    // iterations, so capturing i and j directly would see their final values.
                    var j1 = j;
                    var i1 = i;
                    var snowballIndex = GetSnowballIndex(i1, j1);
                    // Per cell: show the snowball, wait out its show state, create and animate the
                    // sticky wild, reset the snowball and hold for IconDuration. The show-state
                    // duration is read now, while the plan is built.
                    actions.Add(new SequenceInterval(
                        new FuncIntervalAction(() => _snowballs[snowballIndex].PostStateMachineEvent(ShowState)),
                        new EmptyIntervalAction().WithDuration(_snowballs[snowballIndex].FindStateDuration(ShowState)),
                        new FuncIntervalAction(() =>
                        {
                            var entity2 = _engine.CreateStickyIconEntity(i1, j1, AllStarsChristmasConstants.StickyWildIndex);
                            _engine.StartAnimation(entity2, string.Empty);
                        }),
                        new FuncIntervalAction(() => _snowballs[snowballIndex].PostStateMachineEvent(DefaultState)),
                        new EmptyIntervalAction().WithDuration(IconDuration)));
                    // Only newly thrown cells are recorded for the slots-stopped handler.
                    entities.Add(Tuple.Create(i, j));
                }
            }

            if (actions.Any())
            {
                // These three steps run while the plan is built, before it plays. ReplaceWildIcons
                // must come before ReplaceIcons so that a randomly drawn icon can still be
                // remapped in free spins; for example, a drawn 4 becomes 20.
                OnSlotStoppedOnceSubscribe(entities);
                ReplaceWildIcons(viewReels, spinedReels);
                ReplaceIcons(viewReels);
                // The bottom panel stays disabled for the whole sequence. The throw sound is
                // stopped first so it restarts cleanly, then played BallThrowDelay after the
                // snowballs start, alongside them.
                return new SequenceInterval(
                    new FuncIntervalAction(() => _eventAggregator.DisableBottomPanel.Raise()),
                    new FuncIntervalAction(() => _lucy.PostStateMachineEvent(ShowState)),
                    new FuncIntervalAction(() => _ballThrowSound.Stop()),
                    new EmptyIntervalAction().WithDuration(LucyhDuration),
                    new ParallelInterval(
                        new ParallelInterval(actions),
                        new SequenceInterval(
                            new EmptyIntervalAction().WithDuration(BallThrowDelay),
                            new FuncIntervalAction(() => _ballThrowSound.Play()))),
                    new FuncIntervalAction(() => _lucy.PostStateMachineEvent(DefaultState)),
                    new FuncIntervalAction(() => _eventAggregator.EnableBottomPanel.Raise()));
            }

            // With no new snowball wilds the plan is empty, and the reels and handlers are left
            // untouched.
            return new EmptyIntervalAction();
        }

        private void ReplaceIcons(List<List<int>> viewReels)
        {
            // Outside free spins the icons keep their ids.
            if (!_slotState.IsFreespins)
            {
                return;
            }

            foreach (var reel in viewReels)
            {
                for (var i = 0; i < reel.Count; i++)
                {
                    var icon = reel[i];
                    if (_replaceIconMap.ContainsKey(icon))
                    {
                        reel[i] = _replaceIconMap[icon];
                    }
                }
            }
        }

        private void OnSlotStoppedOnceSubscribe(IEnumerable<Tuple<int, int>> entitiesPosition)
        {
            var drawableIndex = _engine.EntitiesEngine.GetComponentIndex(ComponentNames.DrawableIndex);
            // The delegate is declared before it is assigned so the lambda can unsubscribe itself,
            // which makes it run on the first SlotsStoped only.
            System.Action onSlotStoped = null;
            onSlotStoped = () =>
            {
                foreach (var item in entitiesPosition)
                {
                    // Stopped icons at each thrown cell become the additional sticky wild, which
                    // the component maps to the sticky wild's images and sounds.
                    _engine.GetStopedEntity(item.Item1, item.Item2).TrySetEntityIndex(drawableIndex, AllStarsChristmasConstants.AdditionalStickyWildIndex);
                }

                _engine.StopAllAnimations();
                if (!_gameManiaEnabled)
                {
                    // Under game mania the sticky entities remain for later spins.
                    _engine.EntitiesEngine.RemoveAllStickyIconEntities();
                }

                _engine.SlotsStoped -= onSlotStoped;
            };
            _engine.SlotsStoped += onSlotStoped;
        }

        public AbstractIntervalAction ForceStopWildAnimation()
        {
            // Returns an action rather than acting now; the removal happens when the action runs.
            return new FuncIntervalAction(() => _engine.EntitiesEngine.RemoveAllStickyIconEntities());
        }

        public AbstractIntervalAction StopWildAnimation()
        {
            // With game mania the sticky wilds are kept, and only ForceStopWildAnimation removes
            // them.
            if (_gameManiaEnabled)
            {
                return new EmptyIntervalAction();
            }

            return ForceStopWildAnimation();
        }

        private void ReplaceWildIcons(List<List<int>> viewReels, List<List<int>> spinedReels)
        {
            // Without a spin reel pool the snowball wilds keep their ids.
            if (spinedReels == null)
            {
                return;
            }

            for (var i = 0; i < viewReels.Count; i++)
            {
                var reel = viewReels[i];
                for (var j = 0; j < reel.Count; j++)
                {
                    var icon = reel[j];
                    if (AllStarsChristmasConstants.SnowballWilds.Contains(icon))
                    {
                        var randomIcon = GetRandomIcon(spinedReels, i);
                        // A drawn wild or scatter, including icon 30 once it is registered as a
                        // wild, is replaced by the additional sticky wild instead of being used.
                        var newIcon = !_slotParams.WildIcons.Contains(randomIcon) && !_slotParams.ScatterIcons.Contains(randomIcon)
                            ? randomIcon
                            : AllStarsChristmasConstants.AdditionalStickyWildIndex;
                        reel[j] = newIcon;
                    }
                }
            }
        }

        private int GetRandomIcon(IReadOnlyList<List<int>> spinedReels, int reel)
        {
            var reelCopy = spinedReels[reel];
            // Picks a uniformly random position in that reel's column of the spin reels.
            var index = _random.Next(reelCopy.Count());
            return reelCopy[index];
        }
    }

    internal class AllStarsChristmasSnowballAnimationComponent : SlotComponentBase
    {
        private readonly MachinesEventAggregator _eventAggregatort;
        private readonly BRITEVEX.Shared.Common.Model.GameSession _gameSession;
        private AllStarsChristmasSnowballAnimationActivator _snowballAnimationActivator;

        /// <summary>
        /// Null until OnInitialize has run.
        /// </summary>
        internal AllStarsChristmasSnowballAnimationActivator SnowballAnimationActivator
        {
            get { return _snowballAnimationActivator; }
        }

        public AllStarsChristmasSnowballAnimationComponent(MachinesEventAggregator eventAggregatort, BRITEVEX.Shared.Common.Model.GameSession gameSession)
        {
            _eventAggregatort = eventAggregatort;
            _gameSession = gameSession;
        }

        protected override void OnInitialize()
        {
            // This game's game mania setting in the session decides whether sticky wilds persist.
            var gameMania = _gameSession.Games.GetById(GameId).IsGameManiaEnabled;
            _snowballAnimationActivator = new AllStarsChristmasSnowballAnimationActivator(GameEnvironment, _eventAggregatort, gameMania, Params);
            InitAdditionalWild();
        }

        protected override void OnStart()
        {
            base.OnStart();
            // The existing action is read before SetLazyAnimation replaces it, so it runs after
            // the wild cleanup instead of being lost; a missing one becomes an empty action.
            var baseStopToEndFreeSpinAnim = StateMachine.StopToEndFreeSpin.Action;
            StateMachine.StopToEndFreeSpin.SetLazyAnimation(
                r => new SeriesAction(
                    _snowballAnimationActivator.StopWildAnimation(),
                    baseStopToEndFreeSpinAnim ?? new EmptyIntervalAction()));
        }

        private void InitAdditionalWild()
        {
            // Registering icon 30 as a wild also makes ReplaceWildIcons treat a drawn 30 as a
            // wild.
            Params.WildIcons.Add(AllStarsChristmasConstants.AdditionalStickyWildIndex);
            // Icon 30 borrows the images, animations and sounds of sticky wild 23.
            GameEnvironment.IconModel.StaticIconsMapping[AllStarsChristmasConstants.AdditionalStickyWildIndex] = AllStarsChristmasConstants.StickyWildIndex;
            GameEnvironment.IconModel.AnimatedIconsMapping[AllStarsChristmasConstants.AdditionalStickyWildIndex] = AllStarsChristmasConstants.StickyWildIndex;
            GameEnvironment.IconModel.SoundsMapping[AllStarsChristmasConstants.AdditionalStickyWildIndex] = AllStarsChristmasConstants.StickyWildIndex;
            var iconsSceneObject = (UI.IconsSceneObject)GameEnvironment.IconRenderObject;
            // The sticky-wild comparer for icon 23 is placed in front of the existing draw-order
            // comparer, which is kept inside the composite.
            iconsSceneObject.IconDrawOrderComparer = new BRITEVEX.Machines.Slots.Components.Infra.ReelsEngine.CompositeComparer<BRITEVEX.ReelsEngine.IconsInfo>(new BRITEVEX.Machines.Slots.Components.Promotions.StickyWilds.StickyWildsPromotionComparer(AllStarsChristmasConstants.StickyWildIndex), iconsSceneObject.IconDrawOrderComparer);
        }
    }
}
