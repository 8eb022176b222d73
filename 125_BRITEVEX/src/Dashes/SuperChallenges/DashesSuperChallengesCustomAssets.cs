/*
 * Holds the names of the arena and icon gift box custom assets.
 */
namespace BRITEVEX.Dashes.SuperChallenges;

public class DashesSuperChallengesCustomAssets
{
  public const string ArenaGiftBox = "arena_gift_box";
  public const string IconGiftBox = "icon_gift_box";
}
