/*
 * Supplies the tournament banner models for a clan; the banner provider treats a null or empty
 * result as no banners.
 */
using System.Threading;
using System.Threading.Tasks;
using BRITEVEX.ClansTournaments.ClanBanner.Model;

namespace BRITEVEX.ClansTournaments.ClanBanner.Provider
{
  public interface IClanTournamentBannerModelProvider
  {
    Task<ClanTournamentBannerModel[]> Provide(string clanId, CancellationToken stopToken);
  }
}
