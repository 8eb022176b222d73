/*
 * Interactor contract for wild card games: it lists brief game infos, fetches one game's full info
 * by id, and plays a game on a chosen wedge.
 */
using System.Threading.Tasks;
using Monosyne;
using BRITEVEX.SlotoCardsV2.Album.WildCard.WildCard.Model;

namespace BRITEVEX.SlotoCardsV2.Album.WildCard.WildCard.Interactor
{
	interface IWildCardInteractor
	{
		Task<WildCardGameBriefInfo[]> GetGames();

		Task<WildCardGameFullInfo> GetGameFullInfo(string gameId);

		Task<Unit> PlayGame(string gameId, int wedgeId);
	}
}
