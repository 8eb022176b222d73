/*
 * Exposes the coins reward and real balance as doubles, and fetches three image URLs
 * asynchronously: content, title and reward title.
 */
using System.Threading.Tasks;
using JetBrains.Annotations;

namespace BRITEVEX.AlbumRecompletion.Recompletion.Reward.Interactor
{
    internal interface IAlbumRecompletionRewardInteractor
    {
        double CoinsReward { get; }
        double RealBalance { get; }

        Task<string> GetRecompletionContentUrl();

        Task<string> GetRecompletionTitleUrl();
        
        Task<string> GetRewardTitleUrl();
    }
}
