/*
 * Overrides two steps of the reels-jackpot animation, posting the win popup and resetting the
 * jackpot text, while the rest of the sequence stays with the base action source.
 */
using Monosyne.Actions.Interval;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using BRITEVEX.AnimationActions.Text;
using BRITEVEX.Machines.Slots.Games.Common.Features.Builders.ReelsJackpot;
using BRITEVEX.Machines.Slots.Games.Common.Features.Dto.ReelsJackpot;
using BRITEVEX.Machines.Slots.Games.Common.ShowPopupComponent;

namespace BRITEVEX.Machines.Slots.Games.Game370.Slot.FancyCatsReelsJackpot
{
    class FancyCatsReelsJackpotActionSource : ReelsJackpotActionSource
    {
        public FancyCatsReelsJackpotActionSource(float animationDuration)
            : base(animationDuration)
        {

        }

        protected override AbstractIntervalAction GetShowPopupActions(AbstractNode jackpotTxt, ReelsJackpotModelDto dto, int jackpotIndex)
        {
            // Posts "ReelsJackpotShowPopupEvent" with the jackpot index and its current prize
            // pool; SlotComponents370 registers its popup command builder under this same name, so
            // the two strings must stay equal.
            return new ShowPopupAction("ReelsJackpotShowPopupEvent", SlotEventDispatcher, new ReelsJackpotShowPopupEventInfo(jackpotIndex, dto.GetCurrentPrizePool(jackpotIndex)), true, false);
        }

        protected override AbstractIntervalAction GetSetResetedTextAction(AbstractNode jackpotTxt, ReelsJackpotModelDto dto, int jackpotIndex)
        {
            // The reset text is taken from the game's fixed reset table at jackpotIndex, not from
            // the DTO, and formatted with comma separators.
            return new ChangeTextAction(FancyCatsConstants.JackpotResetedValues[jackpotIndex].ToCommaSeparatedString(), () => jackpotTxt, false);
        }
    }
}
