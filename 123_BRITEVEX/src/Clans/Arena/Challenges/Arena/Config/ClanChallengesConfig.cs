/*
 * Holds the asset id that the arena controller passes to both SKU icon factories.
 */
namespace BRITEVEX.Clans.Arena.Challenges.Arena.Config
{
    public class ClanChallengesConfig
    {
        public const string ClanChallengesDynamicSkusAssetId = "ClanChallengesDynamicSkus";
    }
}
