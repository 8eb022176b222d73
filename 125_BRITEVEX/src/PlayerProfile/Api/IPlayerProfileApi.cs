/*
 * Server API for the player profile. It fetches the profile configuration, and the details of the
 * page named by a PlayerProfilePageType.
 */
using System.Threading.Tasks;
using BRITEVEX.PlayerProfile.Api.Dto;
using BRITEVEX.PlayerProfile.API;

namespace BRITEVEX.PlayerProfile.Api
{
	/// <summary>
	/// Player profile api
	/// </summary>
	public interface IPlayerProfileApi
	{
		Task<PlayerProfileDto> GetProfileConfig();

		Task<PlayerProfileDetailsResponseDto> GetProfileDetails(PlayerProfilePageType pageType);
	}
}
