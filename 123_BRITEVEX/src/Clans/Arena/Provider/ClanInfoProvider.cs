/*
 * Reads the current user's clan through two services: a compact clan model with an avatar of a
 * given size, or only the active clan's Id. A clan that is not found becomes null, and having no
 * clan becomes an empty string, so callers test for those values rather than catching errors.
 */
#region Using Directives
using System.Threading.Tasks;
using Monosyne;
using BRITEVEX.Clans.API.Interfaces.Service;
using BRITEVEX.Clans.API.Model;
using BRITEVEX.Clans.Arena.Config;
#endregion

namespace BRITEVEX.Clans.Arena.Provider
{
  public class ClanInfoProvider : IClanInfoProvider
  {
    ICompactClanService _compactClanService;
    IClansService _clansService;
    IClanConfig _clanConfig;

    public ClanInfoProvider(ICompactClanService compactClanService, IClanConfig clanConfig, IClansService clansService)
    {
      _compactClanService = compactClanService;
      _clansService = clansService;
      _clanConfig = clanConfig;
    }

    public async Task<CompactClanModel> GetCurrentClanInfo(Size avatarSize)
    {
      var compactClan = await _compactClanService.GetCompactClanModel(avatarSize);
      return compactClan.IsClanNotFound() ? null : compactClan;
    }

    public async Task<string> GetCurrentClanId()
    {
      var model = await _clansService.GetUserClanStatuses();
      if (model.IsInClan())
      {
        // Only the active clan's Id is returned, even if other clan statuses exist.
        return model.GetActiveUserClan().ClanId;
      }

      return string.Empty;
    }

    public Task<CompactClanModel> GetCurrentClanInfo()
    {
      // This overload uses the configured default avatar size.
      return GetCurrentClanInfo(_clanConfig.DefaultAvatarSize);
    }
  }
}
