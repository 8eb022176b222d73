/*
 * Asset key names for the upper and lower prize images; TournamentPrizesAssets lists both keys
 * together.
 */
namespace BRITEVEX.ClansTournaments.Common.Config
{
  public class ClansTournamentsRewardsAssetsConst
  {
    public const string PrizeUpperCustomImageUrl = "PrizeUpperCustomImageUrl";
    public const string PrizeBottomCustomImageUrl = "PrizeBottomCustomImageUrl";
    public static readonly string[] TournamentPrizesAssets = new string[2]
    {
      "PrizeUpperCustomImageUrl",
      "PrizeBottomCustomImageUrl"
    };
  }
}
