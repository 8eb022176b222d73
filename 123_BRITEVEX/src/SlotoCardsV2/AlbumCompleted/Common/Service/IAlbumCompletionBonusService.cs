/*
 * Service contract for album completion bonuses keyed by album id and iteration: list them, test
 * whether one exists, refresh it when missing, collect it and read its SKU units.
 */
using System.Threading.Tasks;
using Monosyne;
using BRITEVEX.Bonuses.API.Models.SlotoCards;
using BRITEVEX.SkuHandler.API.Model;

namespace BRITEVEX.SlotoCardsV2.AlbumCompleted.Common.Service
{
	interface IAlbumCompletionBonusService
	{
		SlotoCardsAlbumCompletionBonus[] GetAlbumCompletionBonuses();
		bool HasBonus(int albumId, int iteration);
		Task<bool> RefreshIfMissing(int albumId, int iteration);
		Task<Unit> CollectAlbumCompletionBonus(int albumId, int iteration);
		SkuModel[] GetBonusSkuUnits(int albumId, int iteration);
	}
}
