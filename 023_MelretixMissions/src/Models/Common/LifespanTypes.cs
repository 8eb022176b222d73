/*
 * Named value for a lifespan's type text in Lifespan.Type.
 */
namespace Melretix.Missions.Models.Common
{
    public static class LifespanTypes
    {
        public const string DefaultLifespanType = @"FIXED_START_END_DATE";
    }
}
