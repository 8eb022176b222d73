/*
 * Plays an animation for a coin total given as a double, takes a stop token and completes with
 * Unit.
 */
using System.Threading;
using System.Threading.Tasks;
using Monosyne;

namespace BRITEVEX.SlotoCardsV2.AlbumCompleted.Regular.Single.Component
{
	interface IAlbumCompletedAnimator
	{
		Task<Unit> Animate(double totalCoins, CancellationToken stopToken);
	}
}
