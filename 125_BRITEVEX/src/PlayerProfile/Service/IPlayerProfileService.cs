/*
 * Service for player profile data. It returns the profile as a model, and the details of a page,
 * chosen by PlayerProfilePageType, as a list of data-source DTOs.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using BRITEVEX.PlayerProfile.Model;
using BRITEVEX.PlayerProfile.UiCommon.Model.Dto;
using BRITEVEX.PlayerProfile.API;

namespace BRITEVEX.PlayerProfile.Service
{
	/// <summary>
	/// Requests player profile
	/// </summary>
	public interface IPlayerProfileService
	{
		Task<PlayerProfileModel> GetPlayerProfileModel();

		Task<List<PlayerProfileDetailsDataSourceDto>> GetPlayerProfileDetail(PlayerProfilePageType pageType);
	}
}
