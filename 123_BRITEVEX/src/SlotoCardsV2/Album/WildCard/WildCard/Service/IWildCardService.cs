/*
 * Service contract that returns DTOs for the wild card games list, one game's full info and a play
 * request, alongside response type values and one named error code.
 */
using System.Threading.Tasks;

using BRITEVEX.SlotoCardsV2.Album.WildCard.WildCard.Service.Dto;

namespace BRITEVEX.SlotoCardsV2.Album.WildCard.WildCard.Service
{

	public enum WildCardResponseType
	{
		/// <summary>
		/// Being zero, Unknown is the value of any default-initialised WildCardResponseType.
		/// </summary>
		Unknown = 0,
		Success = 1,
		Error = 2,
		GameExpired = 3
	}

	public static class WildCardResponseErrorCode
	{
		public const int GameExpired = 107001;
	}

	interface IWildCardService
	{
		Task<WildCardGamesBriefInfoDto> GetGamesInfo();

		Task<WildCardGameFullDto> GetGameFullInfo(string gameId);

		Task<WildCardGamePlayDto> PlayGame(string gameId, int wedgeId);
	}
}
