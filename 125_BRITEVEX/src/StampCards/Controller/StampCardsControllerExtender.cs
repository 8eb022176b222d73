/*
 * Supplies the stamp card reward controller for a view context and picks its type by the
 * StampCardMiniGame feature flag: the mini-game observer controller when the flag is on, otherwise
 * the payment page facelift stamp reward controller. The controller base uses the same flag to
 * choose between mini-game and regular indication, so both follow one path.
 */
using Autofac;
using SF.Common.Controllers.Infra;
using SF.Common.UI;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.Segmentation.API;
using BRITEVEX.StampCards.Api;
using BRITEVEX.StampCards.Controller.PaymentPageFacelift;

namespace BRITEVEX.StampCards.Controller
{
    public class StampCardsControllerExtender : IStampCardsStarter
    {
        private readonly IControllerFactory _controllerFactory;
        private readonly IFeatureProvider _featureProvider;

        public StampCardsControllerExtender(IControllerFactory controllerFactory, IFeatureProvider featureProvider)
        {
            _controllerFactory = controllerFactory;
            _featureProvider = featureProvider;
        }

        public ControllerBase GetStampCardsRewardController(IViewContext viewContext)
        {
            if(_featureProvider.IsFeatureIdEnabled(GameFeatureString.StampCardMiniGame))
            {
                return _controllerFactory.CreateEx<StampCardsMiniGameObserverController>().WithContext(viewContext).Build();
            }

            return _controllerFactory.CreateEx<PaymentPageFaceliftStampRewardController>().WithContext(viewContext).Build();
        }
    }
}
