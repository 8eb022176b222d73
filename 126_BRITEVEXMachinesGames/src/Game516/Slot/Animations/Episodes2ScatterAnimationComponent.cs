/*
 * Adds scatter-related animations for this game. After win lines, and only when the next spin is
 * the first free spin, it runs four steps in order: disable the cheat area, hide the free spins
 * indicator, show the free spins counter popup, and re-enable the cheat area. During win lines it
 * plays the general win line animation and then animates every winning scatter or wild icon in
 * parallel under one shared sound. SetConfig must be called first.
 */
using ArtEngine.Core;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Monosyne.Analytical.Logs;
using BRITEVEX.AnimationActions;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots;
using BRITEVEX.Machines.Slots.Components.DefaultReelsEngine;
using BRITEVEX.Machines.Slots.Components.Actions.Sounds;
using BRITEVEX.Machines.Slots.Games.Common.Actions;
using BRITEVEX.Machines.Slots.Games.Common.Actions.Builders;
using BRITEVEX.Machines.Slots.Games.Common.Commands.BottomPanel;
using BRITEVEX.Machines.Slots.Games.Common.Commands.Winlines;
using BRITEVEX.Machines.Slots.Games.Common.DataDrivenAnimationComponents;
using BRITEVEX.Machines.Slots.Games.Common.Features.Dto.Icons;
using BRITEVEX.Machines.Slots.Games.Common.ReelActions;
using BRITEVEX.Machines.Slots.Games.Common.ShowPopupComponent;
using BRITEVEX.Machines.Slots.Games.Common.ShowPopupComponent.CounterPopup;
using BRITEVEX.Machines.SlotEngine.ArtEngine.Core;
using BRITEVEX.Machines.SlotEngine.Definitions.Network.Model.Features;
using BRITEVEX.SlotEventDispatcher;
using Core.Events;
using System.Collections.Generic;
using System.Linq;

namespace BRITEVEX.Machines.Games.Game516.Slot.Animations
{
    public class Episodes2ScatterAnimationComponent : DataDrivenScatterAnimationComponent
    {
        private readonly MachinesEventAggregator _machinesEventAggregator;
        private readonly DefaultMultiEngineReelEngineComponent _defaultMultiEngineReelEngineComponent;

        /// <summary>
        /// Supplies the popup event id and the scatter and wild icon ids; it stays null until
        /// SetConfig runs.
        /// </summary>
        private ISlotComponents516Configuration _configuration;

        /// <summary>
        /// The first event aggregator goes to the base; the third parameter is the one stored here
        /// for the cheat area commands.
        /// </summary>
        public Episodes2ScatterAnimationComponent(MachinesEventAggregator machinesEventAggregator,
            ReelsAnimationBuilderComponent reelsAnimationBuilderComponent,
            MachinesEventAggregator machinesEventAggregator1,
            DefaultMultiEngineReelEngineComponent defaultMultiEngineReelEngineComponent)
            : base(machinesEventAggregator, reelsAnimationBuilderComponent)
        {
            _machinesEventAggregator = machinesEventAggregator1;
            _defaultMultiEngineReelEngineComponent = defaultMultiEngineReelEngineComponent;
        }

        public void SetConfig(ISlotComponents516Configuration configuration)
        {
            this._configuration = configuration;
        }

        protected override AbstractIntervalAction GetFeatureAnimationAfterWinLines()
        {
            // Any spin that does not lead into free spins gets an empty action.
            if (!this.CurrentResponse.Spin.NextSpinWillBeFirstFreeSpin)
            {
                return new EmptyIntervalAction();
            }

            var executeNextFsActionCollection = new SeriesAction(
                new RunCommandAction(new DisableBottomPanelCommand(null, _machinesEventAggregator.DisableCheatArea), true),
                new DispatchEventAction(this.GameEnvironment.SlotEventDispatcher, new SimpleEventWithId("HideFreeSpinsIndicator"), true),
                new ShowPopupAction(
                        _configuration.ShowFsCounterEventId,
                        this.GameEnvironment.SlotEventDispatcher,
                        new CounterFloatingPopupEventInfo(
                            this.CurrentResponse.Spin.FreeSpinsWon, this.CurrentResponse.Spin.FreeSpinsLeft - this.CurrentResponse.Spin.FreeSpinsWon),
                        true,
                        false),
                new RunCommandAction( new EnableBottomPanelCommand(null, _machinesEventAggregator.EnableChaetArea), true)) ;

            return new SeriesAction(executeNextFsActionCollection);
        }

        /// <summary>
        /// The general win lines animation finishes before the scatter and wild icon animations
        /// start.
        /// </summary>
        protected override AbstractIntervalAction GetWinLineFeatureAnimation(SpinResponseEx currentResponse)
        {
            return new SeriesAction(
                          this.FeaturesEventDto.GetAnimationById("Win Lines", "General win lines Set"),
                          this.GetActiveScatterIconsAnimation(currentResponse));
        }

        private AbstractIntervalAction GetActiveScatterIconsAnimation(SpinResponseEx currentResponse)
        {
            var seriesActionBuilder = SeriesActionBuilder.CreateActionBuilder();

            var scatterIcons = this.GetScatterIconPositionInfos(currentResponse);
            // With no matching icons nothing is added, so no sound plays.
            if (scatterIcons.Count > 0)
            {
                // The sound is taken from the first icon only and is stopped after all icon
                // animations finish.
                var sound = GetReelEngine().IconModel.GetIconSound(scatterIcons[0].IconId);
                seriesActionBuilder.Add(new PlaySoundAction(sound));
                var actionBuilder = ParallelActionBuilder.CreateActionBuilder();
                foreach (var scatter in scatterIcons)
                {
                    actionBuilder.Add(new PlayIconAnimationAction(GetReelEngine(), scatter));
                }
                seriesActionBuilder.AppendBuilder(actionBuilder);
                seriesActionBuilder.Add(new StopSoundAction(sound));
            }
            return seriesActionBuilder.Build();
        }

        private List<ReelLinePositionIconInfo> GetScatterIconPositionInfos(SpinResponseEx currentResponse)
        {
            var targetIconIds = new List<int>();
            // Wild ids are searched together with scatter ids, so winning wilds animate here as
            // well.
            targetIconIds.AddRange(_configuration.ScatterIcons);
            targetIconIds.AddRange(_configuration.WildIconsIds);

            return new GetReelLinePositionIconInfosByIconIdFromWinLinesCommand(currentResponse, targetIconIds)
                .GetCommandResult();
        }

        private global::ReelsEngine.ReelEngine GetReelEngine()
        {
            // First throws InvalidOperationException when no engine is active. It is re-evaluated
            // on every call, which happens once for the sound and once per icon.
            return this._defaultMultiEngineReelEngineComponent.ReelEngines.First(x => x.Active);
        }
    }
}
