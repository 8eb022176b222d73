/*
 * Holds the asset tag strings for all dashes assets and arena ones.
 */
namespace BRITEVEX.Dashes;

public class DashesAssetsTags
{
  public const string All = "dashes_all";
  public const string Arena = "dashes_arena";
}
