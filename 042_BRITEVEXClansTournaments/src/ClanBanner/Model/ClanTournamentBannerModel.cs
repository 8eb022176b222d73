/*
 * Data for one tournament banner plus shared settings: the feature id, a fixed display time and a
 * priority chosen from the time left.
 */
using System;
using Monosyne.Ext;
using BRITEVEX.InApp.API.Model;
using BRITEVEX.Segmentation.API;

namespace BRITEVEX.ClansTournaments.ClanBanner.Model
{
  public class ClanTournamentBannerModel : IBannerModel
  {
    public bool IsTimerEnabled => true;

    public string TournamentId;
    public int Rank;
    public DateTime ExpirationDate => ExpirationTimestampMs.ToDateTime();
    public long ExpirationTimestampMs;
    public string BannerImageUrl;
    public string ClanLogoImageUrl;
    public string Title;
  }

  public static class ClanTournamentBannerSettings
  {
    public static readonly string FeatureId = GameFeatureString.ClanTournaments.Id;
    public const int BannerDisplayTimeMs = 5_000;

    /// <summary>
    /// Zero or negative seconds left gives 4, and any positive time gives 2; for example, -10 gives
    /// 4 and 3600 gives 2.
    /// </summary>
    public static int GetBannerPriority(double totalSeconds)
    {
      if (totalSeconds <= 0)
      {
        return 4;
      }

      return 2;
    }
  }
}
