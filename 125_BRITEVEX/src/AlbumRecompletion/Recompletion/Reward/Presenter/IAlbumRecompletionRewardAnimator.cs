/*
 * Animates a total coin count given as a long; the token lets the caller cancel the returned Task.
 */
using System.Threading;
using System.Threading.Tasks;

namespace BRITEVEX.AlbumRecompletion.Recompletion.Reward.Presenter
{
    public interface IAlbumRecompletionRewardAnimator
    {
        Task Animate(long totalCoins, CancellationToken cancellationToken);
    }
}
