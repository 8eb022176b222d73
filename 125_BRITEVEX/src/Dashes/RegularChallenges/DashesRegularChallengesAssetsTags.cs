/*
 * Defines string constants for the regular challenges feature: two asset tags, and two keys for
 * custom gift box art.
 */
namespace BRITEVEX.Dashes.RegularChallenges
{
    public class DashesRegularChallengesAssetsTags
    {
        public const string ArenaView = "dashes_regular_challenges_arena_view";
        public const string ExtendSpinsTooltip = "dashes_regular_challenges_extend_spins_tooltip";
    }

    public class DashesRegularChallengesCustomAssets
    {
        public const string ArenaGiftBox = "arena_gift_box";
        public const string IconGiftBox = "icon_gift_box";
    }
}
