// Stand-in written from the program's callers: Slots.Games.Common.Features.Dto.FastCash.FastCashFeatureModelDto is used here but not held by this program.

namespace Slots.Games.Common.Features.Dto.FastCash
{
    public partial class FastCashFeatureModelDto
    {
    }
}
