/*
 * Supplies wall users from the clan member list. It fetches members with the configured default
 * avatar size, maps each one to WallUserInfo with its Id, name and avatar URL, and returns an
 * empty array for the error or empty result.
 */
#region Using Directives
using System.Linq;
using System.Threading.Tasks;
using BRITEVEX.Clans.API.Interfaces.Service;
using BRITEVEX.Clans.API.Model;
using BRITEVEX.Clans.Arena.Config;
using BRITEVEX.Wall.API;
#endregion

namespace BRITEVEX.Clans.Arena.Provider
{
  public class ClanUserProvider : IWallUserProvider
  {
    readonly IClansService _clansService;
    readonly IClanConfig _clanConfig;

    public ClanUserProvider(IClansService clansService, IClanConfig clanConfig)
    {
      _clansService = clansService;
      _clanConfig = clanConfig;
    }

    public async Task<WallUserInfo[]> GetUsers(string wallId)
    {
      var result = await _clansService.GetClanUserList(wallId, _clanConfig.DefaultAvatarSize);
      // Both outcomes are detected by comparing the result with the WithError and Empty values,
      // not by inspecting Users.
      if (result == ClanUserListModel.WithError || result == ClanUserListModel.Empty)
      {
        return new WallUserInfo[0];
      }

      return result.Users.Select(clanUser => new WallUserInfo(clanUser.Id, clanUser.Name, clanUser.AvatarUrl)).ToArray();
    }
  }
}
