using System.Threading;
using System.Threading.Tasks;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.PlayerProfile.Stash.Command;
using BRITEVEX.PlayerProfile.Stash.Model;

namespace BRITEVEX.PlayerProfile.Stash.Presenter
{
    /// <summary>
    /// Preloads the artwork the stash's home item shows (the milestone kit's images) before it is filled. Flush drops
    /// a preload still running, so its images are not kept.
    /// </summary>
    public class UpdateAssetsStashItemViewPresenter
    {
        private readonly CommandFactory _commandFactory;
        private CancellationTokenSource _loading;

        public UpdateAssetsStashItemViewPresenter(CommandFactory commandFactory)
        {
            _commandFactory = commandFactory;
        }

        public Task<bool> UpdateAssets(StashItemsShortModel model, CancellationToken cancellationToken)
        {
            Flush();
            _loading = CancellationTokenSource.CreateLinkedTokenSource(cancellationToken);
            return _commandFactory.Get<LoadStarterKitEssentialAssetsCommand>().Execute(model, _loading.Token);
        }

        public void Flush()
        {
            _loading?.Cancel();
            _loading = null;
        }
    }
}
