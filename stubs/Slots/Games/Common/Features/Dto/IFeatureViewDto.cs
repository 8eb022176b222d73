// Stand-in written from the program's callers: Slots.Games.Common.Features.Dto.IFeatureViewDto is used here but not held by this program.

namespace Slots.Games.Common.Features.Dto
{
    public partial interface IFeatureViewDto
    {
    }
}
