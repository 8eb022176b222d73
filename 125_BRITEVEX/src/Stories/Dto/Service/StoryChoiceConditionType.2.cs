/*
 * Values are explicit: Unknown is -1, and no member uses 3.
 */
namespace BRITEVEX.Stories.Dto.Service
{
    public enum StoryChoiceConditionType
    {
        Unknown = -1,
        Progress = 0,
        Complete = 1,
        GemsPurchase = 2,
        FlamesPurchase = 4
    }
}
