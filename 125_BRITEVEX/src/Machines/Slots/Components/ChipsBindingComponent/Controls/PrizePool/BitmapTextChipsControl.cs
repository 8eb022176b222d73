/*
 * Shows one prize pool amount as bitmap text. Pushes are reduced to the pool whose id equals
 * StateKey. The init action sets the formatted current amount, and the update action animates the
 * text from the previous amount to the current one over the given duration. A missing pool counts
 * as an amount of 0.
 */
using System;
using System.Linq;
using Monosyne.Actions.Interval;
using Monosyne.Scene.V3;
using BRITEVEX.AnimationActions.Text;
using BRITEVEX.Chips.Api.Service;
using BRITEVEX.Machines.Slots.Components.ChipsBindingComponent.Configs;
using BRITEVEX.TextValueFormatter.Contracts;

namespace BRITEVEX.Machines.Slots.Components.ChipsBindingComponent.Controls.PrizePool
{
    public class BitmapTextChipsControl : ChipsControlBase<BitmapTextNode, ChipsPrizePoolCollectionDto, ChipPrizePoolDto>
    {
        private readonly IValueFormatter _valueFormatter;

        public BitmapTextChipsControl(
            IValueFormatter valueFormatter,
            Func<BitmapTextNode> nodeFunc,
            ChipsControlSettings chipsSettings,
            IChipsService chipsService) : base(nodeFunc, chipsSettings, chipsService)
        {
            _valueFormatter = valueFormatter;
        }

        protected override ChipPrizePoolDto GetStateData(ChipsPrizePoolCollectionDto data)
        {
            if (data?.prizePools != null)
            {
                // Returns null when no pool matches, which makes the base class ignore the push.
                return data.prizePools.FirstOrDefault(p => p.id == ChipsSettings.StateKey);
            }
            return null;
        }

        protected override AbstractIntervalAction GetUpdateAnimationInternal(int duration)
        {
            return new AnimateTextProgressAction(
                Node,
                GetAmount(Previous),
                GetAmount(Current),
                duration,
                _valueFormatter,
                tillFinishTimer: true,
                startFromEnd: false,
                useAbsValue: true);
        }

        protected override AbstractIntervalAction GetInitAnimationInternal()
        {
            // The text is formatted when the action is built, but the node is read through a
            // function when the action runs.
            return new ChangeTextAction(_valueFormatter.Format(GetAmount(Current)), () => Node);
        }

        private static double GetAmount(ChipPrizePoolDto dto)
        {
            if (dto == null)
            {
                // Lets the actions show 0 when no pool data has been stored.
                return 0;
            }
            return dto.amount;
        }
    }
}
