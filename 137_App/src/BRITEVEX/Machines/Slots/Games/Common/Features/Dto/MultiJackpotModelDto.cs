// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.Features.Dto.MultiJackpotModelDto is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Games.Common.Features.Dto
{
    public partial class MultiJackpotModelDto
    {
    }
}
