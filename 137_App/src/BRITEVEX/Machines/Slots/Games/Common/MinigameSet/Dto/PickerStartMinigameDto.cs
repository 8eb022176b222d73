// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.MinigameSet.Dto.PickerStartMinigameDto is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Games.Common.MinigameSet.Dto
{
    public partial class PickerStartMinigameDto
    {
    }
}
