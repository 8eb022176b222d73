/*
 * Loads the profile assets and completes with whether loading succeeded. The presenter's
 * DisposeToken is passed to the loader as the stop token and also to the continuation, which ties
 * the load to the presenter's lifetime.
 */
using System.Threading.Tasks;
using SF.Common;
using SF.Common.UI;
using BRITEVEX.Viper;

namespace BRITEVEX.Profile.Common.Presenter
{
    public class ProfileLoadingPresenter : PresenterBase<bool>
    {
        private readonly IProfileAssetsLoader _assetsLoader;
        private readonly IViewContext _viewContext;

        public ProfileLoadingPresenter(IViewContext viewContext, IProfileAssetsLoader assetsLoader)
        {
            _viewContext = viewContext;
            _assetsLoader = assetsLoader;
        }

        protected override Task OnInitialize()
        {
            return LoadAsset().Then(loaded => Complete(loaded), DisposeToken);
        }

        protected override void OnDispose()
        {
        }

        private Task<bool> LoadAsset()
        {
            return _assetsLoader.LoadAssets(_viewContext, DisposeToken);
        }
    }
}
