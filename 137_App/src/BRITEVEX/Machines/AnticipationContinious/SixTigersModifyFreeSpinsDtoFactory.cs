// Stand-in: machine 411's own modify-free-spins factory (BRITEVEX.Machines.AnticipationContinious.SixTigersModifyFreeSpinsDtoFactory) is not in the tree; the plain one: the bonus adds no free
// spins, the mode is the default one, the initial win the slot response's.
using BRITEVEX.GameNRE.Model;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Components.Composite.Contracts;

namespace BRITEVEX.Machines.AnticipationContinious
{
    public class SixTigersModifyFreeSpinsDtoFactory : IModifyFreeSpinsDtoFactory
    {
        public ModifyFreeSpin CreateModifyFreeSpinsDto(CommonResponse bonusResponse, SpinResponseEx slotCurrentResponse, SpinResponseEx slotPreviousResponse)
        {
            return new ModifyFreeSpin(0, 0, slotCurrentResponse?.InitialFsWinAmount ?? 0, 0);
        }
    }
}
