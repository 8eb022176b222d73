/*
 * Runs the auction main screen from a deep-link request without the server play call. The
 * constructor builds game info with an Empty offer, fixed auction info, a reward list and a play
 * model from the request. It hands the info to WithData and presets the base's play task and
 * finish delegate, so the base controller uses these local models. The animation config is still
 * requested from the service by the request's FlowId.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using SF.Common.Model;
using SF.Common.Time;
using SF.Common.View;
using BRITEVEX.Auctions.Api.Dto;
using BRITEVEX.Auctions.Api.Model;
using BRITEVEX.Auctions.Service;
using BRITEVEX.AutofacExtensions.Controllers;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.Presenters.Presenter;
using BRITEVEX.RemoteResourcesExtensions.Assets;
using BRITEVEX.UserBonuses.API.Model.Dto;

namespace BRITEVEX.Auctions.Controller.Popup
{
    public class AuctionsPreviewMainScreenController : AuctionsMainScreenController
    {
        public AuctionsPreviewMainScreenController(AuctionsDeepLinkRequestModel requestModel,
                                                   IUIFactory uiFactory,
                                                   IPresenterFactory presenterFactory,
                                                   ICommandFactory commandFactory,
                                                   IRemoteAssetsHandler assetsHandler,
                                                   IControllerRunner controllerRunner,
                                                   IDateTimeService dateTimeService,
                                                   IAuctionsService auctionsService)
            : base(uiFactory, presenterFactory, commandFactory, assetsHandler, controllerRunner, auctionsService)
        {
            // The Empty offer goes into the game info, whose HasOffer decides whether the offer
            // step runs.
            var gameInfo = new AuctionsGameInfoModel(requestModel.FlowId,
                                                     requestModel.EstimatedPrice,
                                                     AuctionsOfferModel.Empty);
            // Fixed auction info with Ready status and dateTimeService.MaxValue; the finish
            // delegate returns this same instance.
            var auctionInfo = new AuctionsInfoModel(string.Empty, 
                                                    AuctionsStatus.Ready, 
                                                    AuctionsItemModel.Empty, 
                                                    false, 
                                                    false,
                                                    dateTimeService.MaxValue, 
                                                    string.Empty, 
                                                    10, 
                                                    10,
                                                    0,
                                                    false);
            // A coins reward for BaseCoins is always present; a second reward with empty SKU data
            // is added only when ShouldAddSku is set.
            var rewards = new List<AuctionsRewardModel>
                           {
                               new AuctionsRewardModel(SkuId.SkuCoins,
                                                       new UserBonusSkuDataDto{amount = requestModel.BaseCoins},
                                                       new AuctionsRewardMultiplierModel[] { })
                           };

            if (requestModel.ShouldAddSku)
            {
                rewards.Add(new AuctionsRewardModel(SkuId.SkuClassicAuction,
                                                    new UserBonusSkuDataDto(),
                                                    new AuctionsRewardMultiplierModel[] { }));
            }
            // The play model's bidder count drives how many bidder views the base creates.
            var winModel = new AuctionsGamePlayModel(requestModel.BiddersAmount, requestModel.InitialBid,requestModel.BaseCoins, 
                                                     0,
                                                     rewards.ToArray(),
                                                     AuctionWinType.Regular);

            // Called in the constructor so the game and auction info exist before OnStart runs.
            WithData(gameInfo, auctionInfo);
            // A completed task makes GetAuctionPlayInfo return it without calling PlayAuction;
            // MainScreenDataReady still rejects it if it equals Empty.
            _gamePlayTask       = Task.FromResult(winModel);
            // Reward collection receives the local info instead of calling the service's
            // FinishAuction.
            _finishAuctionTask  = () => Task.FromResult(auctionInfo);
        }
    }
}
