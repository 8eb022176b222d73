// Stand-in written from the program's callers: NewMinigameEngine.Selections.LucyScratchCardPromotionMiniGameResult is used here but not held by this program.

namespace NewMinigameEngine.Selections
{
    public partial class LucyScratchCardPromotionMiniGameResult
    {
    }
}
