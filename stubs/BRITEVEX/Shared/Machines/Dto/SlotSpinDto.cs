// Stand-in for the machines' spin message (BRITEVEX.Shared.Machines.Dto.SlotSpinDto): published on
// "BRITEVEX.Machines:MachinesActivity"/"StartSpin" when a spin starts, with its total bet and the number of the slot
// that spins; on "TotalBet"/"ChangeBet" it carries the bet change a jackpot panel asks for.
namespace BRITEVEX.Shared.Machines.Dto
{
    public class SlotSpinDto
    {
        public double TotalBet { get; set; }

        public int SlotNumber { get; set; }

        public global::BRITEVEX.Jackpot.API.Parameters.ChangeTotalBetParams JackpotParam { get; set; }
    }
}
