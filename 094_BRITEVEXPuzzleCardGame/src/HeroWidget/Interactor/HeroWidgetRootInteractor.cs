/*
 * Requests the remote assets named by the skin's AssetKey and waits for them; the boolean result
 * tells the root presenter whether to start the hero widget or complete.
 */
using System.Threading;
using System.Threading.Tasks;
using BRITEVEX.PuzzleCardGame.HeroWidget.WidgetSkin.Skin;
using BRITEVEX.RemoteResourcesExtensions.Assets;

namespace BRITEVEX.PuzzleCardGame.HeroWidget.Interactor
{
    public class HeroWidgetRootInteractor : IHeroWidgetRootInteractor
    {
        private readonly IRemoteAssetsHandler _assetsHandler;
        private readonly IHeroWidgetSkin _skin;

        public HeroWidgetRootInteractor(
            IRemoteAssetsHandler assetsManager,
            IHeroWidgetSkin skin
        )
        {
            _assetsHandler = assetsManager;
            _skin = skin;
        }

        public Task<bool> LoadAssets(CancellationToken stopToken)
        {
            return _assetsHandler.RequestAndWait(_skin.AssetKey, stopToken);
        }
    }
}
