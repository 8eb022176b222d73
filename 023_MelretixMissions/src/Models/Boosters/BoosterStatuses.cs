/*
 * Named upper-case values for a booster's status text, which DtoMapper copies unchanged into
 * BoosterInfo.Status.
 */
namespace Melretix.Missions.Models.Boosters
{
    public static class BoosterStatuses
    {
        public const string Purchased   = @"PURCHASED";
        public const string Active      = @"ACTIVE";
        public const string Ended       = @"ENDED";
    }
}
