// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.Features.CashSlotSoundChangeConditionForStickyIcons
// is used here but not held by this program: the respin background sound changes once the reels hold at least the given number
// of sticky icons (as machine 480's own condition counts them, over the whole reels).
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Games.Common.Commands.Base;
using BRITEVEX.Machines.Slots.Games.Common.Commands.Icon;

namespace BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.Features
{
    public class CashSlotSoundChangeConditionForStickyIcons
    {
        private readonly uint _amountStickyIconForChangeSpinSound;

        public CashSlotSoundChangeConditionForStickyIcons(uint amountStickyIconForChangeSpinSound)
        {
            _amountStickyIconForChangeSpinSound = amountStickyIconForChangeSpinSound;
        }

        public bool SoundChangeCondition(SpinResponseEx response) =>
            new GetStickyIconsCommand(response).GetCommandResult().Length >= _amountStickyIconForChangeSpinSound;
    }
}
