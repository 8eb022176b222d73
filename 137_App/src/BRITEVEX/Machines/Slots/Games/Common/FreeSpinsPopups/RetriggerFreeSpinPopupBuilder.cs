// The machines' retrigger popup builder (BRITEVEX.Machines.Slots.Games.Common.FreeSpinsPopups.RetriggerFreeSpinPopupBuilder),
// written from its callers: the free spins popup from the retrigger scene path it is given, as the start popup builder makes it.
namespace BRITEVEX.Machines.Slots.Games.Common.FreeSpinsPopups
{
    public class RetriggerFreeSpinPopupBuilder : StartFreeSpinPopupBuilder
    {
        public RetriggerFreeSpinPopupBuilder(string path) : base(path)
        {
        }
    }
}
