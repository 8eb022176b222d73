/*
 * Shows one progressive item as a progress bar. Pushes are reduced to the entry whose id equals
 * StateKey. When the init action runs, it sets the value from progress, the maximum from size and
 * a minimum of 0. The update action animates only the value, from the previous progress to the
 * current one over the given duration.
 */
using System;
using System.Linq;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Monosyne.Ext.Actions;
using Monosyne.Scene.V3.Widgets;
using BRITEVEX.Chips.Api.Service;
using BRITEVEX.Machines.Slots.Components.ChipsBindingComponent.Configs;

namespace BRITEVEX.Machines.Slots.Components.ChipsBindingComponent.Controls.Progress
{
    public class ProgressBarChipsControl : ChipsControlBase<ProgressBarNode, ChipsProgressCollectionDto, ChipProgressDto>
    {
        public ProgressBarChipsControl(
            Func<ProgressBarNode> nodeFunc,
            ChipsControlSettings chipsSettings,
            IChipsService chipsService) : base(nodeFunc, chipsSettings, chipsService)
        {
        }

        protected override ChipProgressDto GetStateData(ChipsProgressCollectionDto data)
        {
            if (data?.progressive != null)
            {
                // Returns null when no entry matches, so the base class keeps its stored pair.
                return data.progressive.FirstOrDefault(p => p.id == ChipsSettings.StateKey);
            }
            return null;
        }

        protected override AbstractIntervalAction GetUpdateAnimationInternal(int duration)
        {
            return new AnimateProgressBarValueAction(
                Node,
                (float) GetProgress(Previous).progress,
                (float) GetProgress(Current).progress,
                duration);
        }

        protected override AbstractIntervalAction GetInitAnimationInternal()
        {
            // Wrapping the setters in an interval action delays reading Current and the node until
            // the action plays.
            return new SeriesAction(
                new FuncIntervalAction(
                    () =>
                    {
                        var data = GetProgress(Current);
                        Node.Numeric.Value = (float) data.progress;
                        Node.Numeric.Max = (float)data.size;
                        Node.Numeric.Min = 0;
                    }));
        }

        /// <summary>
        /// The callers narrow the double fields of this object to float for the bar.
        /// </summary>
        private static ChipProgressAmountDto GetProgress(ChipProgressDto dto)
        {
            return dto.amount;
        }
    }
}
