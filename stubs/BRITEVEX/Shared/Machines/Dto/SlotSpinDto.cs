// Stand-in for the machines' spin message (BRITEVEX.Shared.Machines.Dto.SlotSpinDto): published on
// "BRITEVEX.Machines:MachinesActivity"/"StartSpin" when a spin starts, with its total bet.
namespace BRITEVEX.Shared.Machines.Dto
{
    public class SlotSpinDto
    {
        public double TotalBet { get; set; }
    }
}
