/*
 * Result of unlocking a story choice; running short of flames has its own value.
 */
namespace BRITEVEX.Stories.Model.Service
{
    public enum StoryChoiceUnlockResult
    {
        Success,
        NotEnoughFlames,
        UnknownFailure
    }
}
