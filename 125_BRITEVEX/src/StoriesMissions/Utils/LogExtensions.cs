/*
 * Turns a bool into "is" or "is not" for building log sentences.
 */
namespace BRITEVEX.StoriesMissions.Utils
{
    public static class LogExtensions
    {
        public static string TrueFalseString(this bool comparison)
        {
            return comparison ? "is" : "is not";
        }
    }
}
