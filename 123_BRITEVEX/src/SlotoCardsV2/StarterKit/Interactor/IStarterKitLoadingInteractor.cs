/*
 * Starter kit loading: flags for clans milestone set completion, archive and recompletion, plus
 * token-taking loads of static assets and of regular or recompletion dynamic assets and progress,
 * each returning a bool.
 */
using System.Threading;
using System.Threading.Tasks;

namespace BRITEVEX.SlotoCardsV2.StarterKit.Interactor
{
    internal interface IStarterKitLoadingInteractor
    {
        bool IsClansAlbumMilestoneSetCompletionEnabled { get; }
        bool IsArchive { get; }
        bool IsRecompletion { get; }

        Task<bool> LoadStaticAssets(CancellationToken token);
        Task<bool> LoadRegularDynamicAssetsAndProgress(CancellationToken token);
        Task<bool> LoadRecompletionDynamicAssetsAndProgress(CancellationToken token);
    }
}
