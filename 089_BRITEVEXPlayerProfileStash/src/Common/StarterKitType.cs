/*
 * Holds the string value that marks a milestone starter kit.
 */
namespace BRITEVEX.PlayerProfile.Stash.Common
{
    public static class StarterKitType
    {
        public const string Milestone = "MILESTONE";
    }
}
