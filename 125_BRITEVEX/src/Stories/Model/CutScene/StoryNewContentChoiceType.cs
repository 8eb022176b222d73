/*
 * String values for the two choice types that a NewContentAvailable question accepts.
 */
namespace BRITEVEX.Stories.Model.CutScene
{
    public class StoryNewContentChoiceType
    {
        public const string ChoiceTypeKeepPlaying = "keep_playing";

        public const string ChoiceTypeUnlockNow = "unlock_now";
    }
}
