// The state of a post the player can act on (a trade request, a challenge): open, past its time, ended, or acted on.
namespace BRITEVEX.Wall.Model
{
    public enum WallInteractiveItemState
    {
        Active,
        Expired,
        Ended,
        ProcessedSuccessfully,
        ProcessedWithError
    }
}
