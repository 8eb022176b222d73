/*
 * Builds one item view for an item model. The UI factory creates and initializes the view and the
 * model is applied to it. Then the reward image is fetched by asset name and attached. The view is
 * returned on both cancellation exits as well as on success.
 */
using System.Threading;
using System.Threading.Tasks;
using SF.Common.Slotomania.Geouid;
using SF.Common.UI;
using SF.Common.View;
using BRITEVEX.WhammyMinigame.Game.Loading.Command;
using BRITEVEX.WhammyMinigame.Game.Service.Interactor;
using BRITEVEX.WhammyMinigame.Game.Service.Model;

namespace BRITEVEX.WhammyMinigame.Game.MainScreen.View.Utils
{
    public class WhammyMinigameMainScreenItemViewFactory : IWhammyMinigameMainScreenItemViewFactory
    {
        private readonly IWhammyMinigameLoadImageCommand _loadImageCommand;
        private readonly IUIFactory _uiFactory;
        private readonly IWhammyMinigameBenefitsAssetProvider _benefitsAssetProvider;
        
        public WhammyMinigameMainScreenItemViewFactory(IUIFactory uiFactory, IWhammyMinigameLoadImageCommand loadImageCommand, IWhammyMinigameBenefitsAssetProvider benefitsAssetProvider)
        {
            _uiFactory = uiFactory;
            _loadImageCommand = loadImageCommand;
            _benefitsAssetProvider = benefitsAssetProvider;
        }

        public async Task<WhammyMinigameMainScreenItemView> Create(WhammyMinigameItemModel model, CancellationToken token)
        {
            var resultView = _uiFactory.CreateAndInitialize<WhammyMinigameMainScreenItemView>(token);
                        
            resultView.SetModel(model);
            // Cancellation is checked before loading starts and again after it; a cancel during the
            // load leaves the image unset.
            if (token.IsCancellationRequested)
                return resultView;
            
            // The URL comes from the reward's asset name through the benefits provider. An
            // exception from the provider or from the load command isn't caught here and leaves
            // Create.
            var assetUrl = _benefitsAssetProvider.GetRewardAssetUrl(model.Rewards.AssetName);
            var image = await _loadImageCommand.Execute(assetUrl);
            if (token.IsCancellationRequested)
                return resultView;
            
            resultView.SetImage(image);
            
            return resultView;
        }
    }
}
