/*
 * Builds a ModifyFreeSpin from a bonus CommonResponse together with the slot's current and
 * previous SpinResponseEx.
 */
using BRITEVEX.GameNRE.Model;
using BRITEVEX.Machines.Networking.Model;

namespace BRITEVEX.Machines.Slots.Components.Composite.Contracts
{
    public interface IModifyFreeSpinsDtoFactory
    {
        ModifyFreeSpin CreateModifyFreeSpinsDto(CommonResponse bonusResponse, SpinResponseEx slotCurrentResponse, SpinResponseEx slotPreviousResponse);
    }
}
