/*
 * Parses server status strings to TrophiesStatus values.
 */
namespace BRITEVEX.Trophies.Common.Model
{
    public static class TrophiesStatusUtils
    {
        public static TrophiesStatus Parse(string status)
        {
            switch (status)
            {
                case "BRONZE":
                    return TrophiesStatus.Bronze;
                case "SILVER":
                    return TrophiesStatus.Silver;
                case "GOLD":
                    return TrophiesStatus.Gold;
                case "NONE":
                    return TrophiesStatus.None;
                // Unrecognised values and null fall back to None, the same as "NONE".
                default:
                    return TrophiesStatus.None;
            }
        }
    }
}
