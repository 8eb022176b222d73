/*
 * Builds the scatter animation sequences for the fortune reel slot. After win lines, when the next
 * spin is the first free spin, it disables the bottom panel, hides the free-spins indicator, shows
 * a counter popup of the spins won, and enables the panel again. The win-line feature animation
 * plays the general win lines, then animates every scatter and wild icon found on the win lines in
 * parallel, under the first icon's sound.
 */
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using BRITEVEX.AnimationActions;
using BRITEVEX.Machines.Slots.Components;
using BRITEVEX.Machines.Slots.Components.Actions.Sounds;
using BRITEVEX.Machines.Slots.Games.Common.Actions;
using BRITEVEX.Machines.Slots.Games.Common.Actions.Builders;
using BRITEVEX.Machines.Slots.Games.Common.Commands.Base;
using BRITEVEX.Machines.Slots.Games.Common.Commands.BottomPanel;
using BRITEVEX.Machines.Slots.Games.Common.DataDrivenAnimationComponents;
using BRITEVEX.Machines.Slots.Games.Common.Features;
using BRITEVEX.Machines.Slots.Games.Common.Features.Dto.Icons;
using BRITEVEX.Machines.Slots.Games.Common.ReelActions;
using BRITEVEX.Machines.Slots.Games.Common.ShowPopupComponent;
using BRITEVEX.Machines.Slots.Games.Common.ShowPopupComponent.CounterPopup;
using BRITEVEX.Machines.Slots.Games.Common.WinLineComponents;
using System.Collections.Generic;


namespace BRITEVEX.Machines.Slots.Games.Common.FortuneReelSlotComponents.AnimationComponents
{
    public class FortuneReelScatterAnimationComponent : DataDrivenScatterAnimationComponent
    {
        private readonly MachinesEventAggregator _machinesEventAggregator;

        /// <summary>
        /// Two MachinesEventAggregator parameters are taken. The first goes to the base and the
        /// second is stored in the field used for the bottom-panel commands.
        /// </summary>
        public FortuneReelScatterAnimationComponent(MachinesEventAggregator machinesEventAggregator,
            ReelsAnimationBuilderComponent reelsAnimationBuilderComponent,
            MachinesEventAggregator machinesEventAggregator1)
            : base(machinesEventAggregator, reelsAnimationBuilderComponent)
        {
            _machinesEventAggregator = machinesEventAggregator1;
        }

        protected override AbstractIntervalAction GetFeatureAnimationAfterWinLines()
        {
            // A zero-length empty action lets callers always sequence the result, even when no
            // free spins are starting.
            if (!CurrentResponse.Spin.NextSpinWillBeFirstFreeSpin)
            {
                return new EmptyIntervalAction(0.0f);
            }

            // The steps run in order, so the panel stays disabled for the whole popup.
            SeriesAction seriesAction = new SeriesAction(
                new RunCommandAction(new DisableBottomPanelCommand(null, _machinesEventAggregator.DisableCheatArea)),
                new DispatchEventAction(GameEnvironment.SlotEventDispatcher, new SlotEventDispatcher.SimpleEventWithId("HideFreeSpinsIndicator")),
                new ShowPopupAction("ShowFsCounterEventId", GameEnvironment.SlotEventDispatcher,
                    new CounterFloatingPopupEventInfo(CurrentResponse.Spin.FreeSpinsWon,
                        CurrentResponse.Spin.FreeSpinsLeft - CurrentResponse.Spin.FreeSpinsWon)),
                new RunCommandAction(new EnableBottomPanelCommand(null, _machinesEventAggregator.EnableChaetArea))
            );

            // The finished sequence is wrapped once more in an outer SeriesAction.
            return new SeriesAction(seriesAction);
        }

        protected override AbstractIntervalAction GetWinLineFeatureAnimation(Networking.Model.SpinResponseEx currentResponse)
        {
            // The scatter icons animate only after the general win lines finish.
            return new SeriesAction(
                FeaturesEventDto.GetAnimationById("Win Lines", "General win lines Set"),
                GetActiveScatterIconsAnimation(currentResponse));
        }

        /// <summary>
        /// If no positions are found, the builder stays empty and builds an action with no steps.
        /// </summary>
        private AbstractIntervalAction GetActiveScatterIconsAnimation(Networking.Model.SpinResponseEx currentResponse)
        {
            IActionBuilder sa = SeriesActionBuilder.CreateActionBuilder();

            var scatterIconPositionInfos = GetScatterIconPositionInfos(currentResponse);
            if (scatterIconPositionInfos.Count > 0)
            {
                // The sound comes from the first found icon only and is stopped after all icon
                // animations end.
                var iconSound = GameEnvironment.ReelEngine.IconModel.GetIconSound(scatterIconPositionInfos[0].IconId);
                sa.Add(new PlaySoundAction(iconSound));

                // Icon animations run in parallel, so the total length is that of the longest one.
                IActionBuilder iconBuilder = ParallelActionBuilder.CreateActionBuilder();
                foreach (var scatterIconPositionInfo in scatterIconPositionInfos)
                {
                    iconBuilder.Add(new PlayIconAnimationAction(GameEnvironment.ReelEngine,
                        scatterIconPositionInfo));
                }

                sa.AppendBuilder(iconBuilder);
                sa.Add(new StopSoundAction(iconSound));
            }

            return sa.Build();
        }

        private List<ReelLinePositionIconInfo> GetScatterIconPositionInfos(Networking.Model.SpinResponseEx currentResponse)
        {
            // Wild icon ids are added alongside scatter ids, so wilds on win lines animate too.
            List<int> allScatterIcons = new List<int>();

            allScatterIcons.AddRange(Params.ScatterIcons);
            allScatterIcons.AddRange(Params.WildIcons);

            return
                new Commands.Winlines.GetReelLinePositionIconInfosByIconIdFromWinLinesCommand(currentResponse,
                    allScatterIcons)
                    .GetCommandResult();
        }
    }
}
