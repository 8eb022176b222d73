/*
 * Holds the asset tag string for the super challenges arena view.
 */
namespace BRITEVEX.Dashes.SuperChallenges;

public class DashesSuperChallengesAssetsTags
{
  public const string ArenaView = "dashes_super_challenges_arena_view";
}
