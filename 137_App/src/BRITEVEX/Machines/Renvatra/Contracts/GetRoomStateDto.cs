// Stand-in written from the program's callers: BRITEVEX.Machines.Renvatra.Contracts.GetRoomStateDto is used here but not held by this program.

namespace BRITEVEX.Machines.Renvatra.Contracts
{
    public partial class GetRoomStateDto
    {
        public virtual int MachineId { get; set; }
    }
}
