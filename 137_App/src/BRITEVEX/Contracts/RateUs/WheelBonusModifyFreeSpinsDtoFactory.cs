// Written from the program's callers: BRITEVEX.Contracts.RateUs.WheelBonusModifyFreeSpinsDtoFactory is used here but not held by this program.
// The free spins a wheel bonus gave: their count is the wheel's accumulated free spins (the bonus response's additional
// value the wheel bonus reads too), the mode the default one, the initial win the slot response's.
using BRITEVEX.GameNRE.Model;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Bonus.WheelBonus;
using BRITEVEX.Machines.Slots.Components.Composite.Contracts;

namespace BRITEVEX.Contracts.RateUs
{
    public partial class WheelBonusModifyFreeSpinsDtoFactory : IModifyFreeSpinsDtoFactory
    {
        public ModifyFreeSpin CreateModifyFreeSpinsDto(CommonResponse bonusResponse, SpinResponseEx slotCurrentResponse, SpinResponseEx slotPreviousResponse)
        {
            var freeSpinsCount = 0;
            object accumulated = null;
            if (bonusResponse?.additionalValues != null
                && bonusResponse.additionalValues.TryGetValue(WheelBonusGameConstants.AccumulatedFreeSpinsKey, out accumulated))
                int.TryParse(accumulated?.ToString(), out freeSpinsCount);
            return new ModifyFreeSpin(freeSpinsCount, 0, slotCurrentResponse?.InitialFsWinAmount ?? 0, 0);
        }
    }
}
