/*
 * Converts a player profile DTO into a PlayerProfileModel, using the session's login mode as a
 * second input to the build.
 */
using Monosyne.JSON.Parser;
using BRITEVEX.Contracts.Session;
using BRITEVEX.PlayerProfile.Api.Dto;

namespace BRITEVEX.PlayerProfile.Model.Builder
{
	/// <summary>
	/// Creates player profile model
	/// </summary>
	public interface IPlayerProfileModelBuilder
	{
		PlayerProfileModel Build(PlayerProfileDto dto, LoginMode loginMode);
	}
}
