/*
 * Lists star states without explicit values, so Completed is 0, Goal 1 and Reward 2, and default
 * is Completed.
 */
namespace BRITEVEX.LevelRush.View.Customizer
{
    public enum LevelRushStarState
    {
        Completed,
        Goal,
        Reward
    }
}
