/*
 * Collects an album completion reward by album id and iteration, with two bool checks on whether
 * rewards with bonuses apply.
 */
using System.Threading.Tasks;
using Monosyne;

namespace BRITEVEX.SlotoCardsV2.AlbumCompleted.AlbumCompletedCollect.Interactor
{
	interface IAlbumCompletedCollectInteractor
	{
		bool IsRewardWithBonusesSupported(int albumId);
		bool IsRewardWithBonusEnabled();
		Task<Unit> CollectAlbumCompletionReward(int albumId, int iteration);
	}
}
