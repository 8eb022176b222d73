/*
 * Adds free-spin animations for this game. On initialize it hands the state machine a lazily built
 * idle-to-begin step that dispatches ShowFreeSpinsIndicator. During general win lines it plays
 * wild icon animations between disabling and re-enabling the bottom panel. Wild icons are found by
 * intersecting the response's icons with the positions of its concurrent winning combinations, and
 * SetConfig must be called before those animations are built.
 */
using ArtEngine.Core;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using BRITEVEX.AnimationActions;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots;
using BRITEVEX.Machines.Slots.Components.DefaultReelsEngine;
using BRITEVEX.Machines.Slots.Games.Common.Actions.Builders;
using BRITEVEX.Machines.Slots.Games.Common.DataDrivenAnimationComponents;
using BRITEVEX.Machines.Slots.Games.Common.ExtendedStateMachine.GameStateMachine.IdleToBeginFreeSpins;
using BRITEVEX.Machines.Slots.Games.Common.Features.Dto.Icons;
using BRITEVEX.Machines.Slots.Games.Common.ReelActions;
using BRITEVEX.Machines.SlotEngine.ArtEngine.Core;
using BRITEVEX.SlotEventDispatcher;
using System;
using System.Collections.Generic;
using System.Linq;
using BRITEVEX.Machines.Slots.Games.Common.Actions;

namespace BRITEVEX.Machines.Games.Game516.Slot.Animations
{
    public class Episodes2FreeSpinsAnimationComponent : DataDrivenFreeSpinsAnimationComponent
    {
        private readonly DefaultMultiEngineReelEngineComponent _reelEngineComponent;
        /// <summary>
        /// Set only through SetConfig. If it is read before that, the win line methods throw a
        /// NullReferenceException.
        /// </summary>
        private ISlotComponents516Configuration _configuration;

        public Episodes2FreeSpinsAnimationComponent(
            MachinesEventAggregator machinesEventAggregator,
            ReelsAnimationBuilderComponent reelsAnimationBuilderComponent,
            DefaultMultiEngineReelEngineComponent reelEngineComponent,
            ArtEngineComponent artMainEngine = null)
            : base(machinesEventAggregator, reelsAnimationBuilderComponent, artMainEngine)
        {
            _reelEngineComponent = reelEngineComponent;
        }

        protected override void OnInitialize()
        {
            base.OnInitialize();

            // The cast throws an InvalidCastException if the game uses a different state machine
            // type.
            var bgsm = (IdleToBeginFsGameStateMachine<SpinResponseEx>)this.GameEnvironment.GameStateMachine;
            // Passes the method rather than a built action, so the animation is created when the
            // state machine asks for it.
            bgsm.IdleToBeginFreeSpin.SetLazyAnimation(GetIdleToBeginFreeSpinAnimation);
        }

        public void SetConfig(ISlotComponents516Configuration configuration)
        {
            this._configuration = configuration;
        }

        private AbstractIntervalAction GetIdleToBeginFreeSpinAnimation()
        {
            ICompositeActionBuilder actionBuilder = CompositeActionBuilder.CreateSeriesActionBuilder(this.FeaturesEventDto);
            actionBuilder.Add(
                new DispatchEventAction(
                    this.GameEnvironment.SlotEventDispatcher, 
                    new SimpleEventWithId("ShowFreeSpinsIndicator"),
                    true));

            return actionBuilder.Build();
        }

        protected override AbstractIntervalAction GetFeatureAnimationDuringGeneralWinLines()
        {
            ICompositeActionBuilder actionBuilder = CompositeActionBuilder.CreateSeriesActionBuilder(this.FeaturesEventDto);
            actionBuilder.Add(this.GetDisableBottomPanelAction());
            // Wilds play on the engine at the configured default index, not on whichever engine is
            // active.
            actionBuilder.Add(this.GetWildIconsAnimation(this.CurrentResponse, _reelEngineComponent.ReelEngines[_configuration.DefaultEngine]));
            actionBuilder.Add(this.GetEnableBottomPanelAction());
            return actionBuilder.Build();
        }

        public AbstractIntervalAction GetWildIconsAnimation(SpinResponseEx currentResponse, global::ReelsEngine.ReelEngine reelEngine)
        {
            var actions = GetIconsFromWinLinesById(currentResponse, _configuration.WildIconsWithMultipliers)
                .Select(wildIconInfo =>
                {
                    return new PlayIconAnimationAction(reelEngine, wildIconInfo);
                }).ToArray();

            // All wild animations run in parallel; with no matching wilds the builder gets an
            // empty array.
            var certainActionBuilder = ParallelActionBuilder.CreateActionBuilder();

            return certainActionBuilder
                .AddActions(actions)
                .Build();
        }

        private static IReadOnlyList<ReelLinePositionIconInfo> GetIconsFromWinLinesById(SpinResponseEx response, int[] targetIconIds)
        {
            // Example: combinations at positions 0,1,2 and 1,4 give the distinct set 0,1,2,4.
            var uniqueIconPosition = response.FeaturesTrigger
                .ByWinType(GameNRE.Model.FeaturesType.Concurrent)
                .GetCombinationValues()
                .SelectMany(c => c.positions)
                .Distinct()
                .ToList();

            // Continuing the example, a wild at position 4 is kept and a wild at position 3 is
            // dropped. Position 1 counts once even though two combinations share it.
            return response.Icons
                .Where(i => targetIconIds.Contains(i.IconId) && uniqueIconPosition.Contains(i.Position))
                .ToArray();
        }
    }
}
