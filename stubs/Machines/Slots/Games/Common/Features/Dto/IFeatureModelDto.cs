// Stand-in written from the program's callers: Machines.Slots.Games.Common.Features.Dto.IFeatureModelDto is used here but not held by this program.

namespace Machines.Slots.Games.Common.Features.Dto
{
    public partial interface IFeatureModelDto
    {
    }
}
