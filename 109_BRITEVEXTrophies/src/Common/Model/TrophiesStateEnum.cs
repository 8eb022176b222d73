/*
 * Maps server trophy state strings to TrophiesState values.
 */
namespace BRITEVEX.Trophies.Common.Model
{
    public static class TrophiesStateEnum
    {
        public static TrophiesState Convert(string state)
        {
            switch (state)
            {
                case "UNLOCKED":
                    return TrophiesState.Available;
                case "LOCKED":
                    return TrophiesState.Locked;
                case "EARNED":
                    return TrophiesState.Completed;
                // Any other value, null included, becomes Locked, the same as "LOCKED".
                default:
                    return TrophiesState.Locked;
            }
        }
    }
}
