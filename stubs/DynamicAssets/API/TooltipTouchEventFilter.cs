// Stand-in written from the program's callers: DynamicAssets.API.TooltipTouchEventFilter is used here but not held by this program.

namespace DynamicAssets.API
{
    public partial class TooltipTouchEventFilter
    {
    }
}
