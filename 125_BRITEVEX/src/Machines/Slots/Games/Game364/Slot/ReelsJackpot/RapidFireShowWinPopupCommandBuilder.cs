/*
 * Points the reels-jackpot win popup at the fixed scene path slot/popups/jackpotWin/scene.object
 * whatever info is passed in, while value formatting stays with the base builder.
 */
using BRITEVEX.Machines.Slots.Games.Common.ShowPopupComponent;
using BRITEVEX.TextValueFormatter.Contracts;
using BRITEVEX.Machines.Slots.Games.Common.Features.Builders.ReelsJackpot;

namespace BRITEVEX.Machines.Slots.Games.Game364.Slot.ReelsJackpot
{
    public class RapidFireShowWinPopupCommandBuilder : JackpotShowWinPopupCommandBuilder
    {
        public RapidFireShowWinPopupCommandBuilder(IValueFormatter formatter)
            : base(formatter)
        {
        }

        protected override string GetPopupPath(ReelsJackpotShowPopupEventInfo info)
        {
            return "slot/popups/jackpotWin/scene.object";
        }
    }
}
