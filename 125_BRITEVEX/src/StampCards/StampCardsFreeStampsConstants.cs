/*
 * Fixed integers for the free-stamps tutorial: a step index and two stamp counts.
 */
namespace BRITEVEX.StampCards
{
    public class StampCardsFreeStampsConstants
    {
        public const int TutorialStep = 0;
        public const int TutorialCurrentStampsQuantity = 3;
        public const int TutorialRemainingStampsQuantity = 1;
    }
}
