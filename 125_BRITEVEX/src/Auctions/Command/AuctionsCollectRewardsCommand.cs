/*
 * Shows the auction winning screen and, when the win includes a reward with SkuId 200015, follows
 * it with the trader status popup. Execute stores the controller and both models in fields, starts
 * the winning screen with the collect task, then continues on the controller's stop token. The
 * caller gets the winning screen's result, not the second popup's.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using SF.Common;
using SF.Common.Controllers.Infra;
using BRITEVEX.Auctions.Api.Model;
using BRITEVEX.Auctions.Controller.Popup;
using BRITEVEX.Auctions.View.Popup;
using BRITEVEX.AutofacExtensions.Controllers;

namespace BRITEVEX.Auctions.Command
{
    public class AuctionsCollectRewardsCommand
    {
        private readonly IControllerRunner _controllerRunner;

        /// <summary>
        /// Set by Execute and read by the continuation steps, so each call overwrites the values of
        /// the call before it.
        /// </summary>
        private AuctionsWinModel _winModel;
        private IControllerBase _controller;
        private AuctionsInfoModel _infoModel;

        public AuctionsCollectRewardsCommand(IControllerRunner controllerRunner)
        {
            _controllerRunner = controllerRunner;
        }

        public Task<AuctionsPopupResult> Execute(IControllerBase controller, AuctionsWinModel winModel, AuctionsInfoModel infoModel, Func<Task<AuctionsInfoModel>> collectTask)
        {
            _controller = controller;
            _winModel = winModel;
            _infoModel = infoModel;
            return ShowWinningPopup(collectTask)
                    .Then(TryShowTraderStatusPopup, controller.StopToken);
        }

        private Task<AuctionsPopupResult> ShowWinningPopup(Func<Task<AuctionsInfoModel>> collectTask)
        {
            return _controllerRunner.Run<AuctionsWinningScreenController, AuctionsPopupResult>(_controller, c => { c.WithData(_winModel, _infoModel, collectTask); });
        }

        private Task<AuctionsPopupResult> TryShowTraderStatusPopup(AuctionsPopupResult winningResult)
        {
            var traderReward = _winModel.Rewards.FirstOrDefault(r => r.SkuId == (SF.Common.Model.SkuId)200015);
            // Skips the second popup when no matching reward exists or the winning screen reported
            // Error; for example, a win whose rewards hold only other SKUs returns its result
            // unchanged.
            if (traderReward == null || winningResult == AuctionsPopupResult.Error)
            {
                return Task.FromResult(winningResult);
            }
            return ShowTraderStatusPopup(traderReward)
                    .Then(_ => Task.FromResult(winningResult), _controller.StopToken);
        }

        private Task<AuctionsPopupResult> ShowTraderStatusPopup(AuctionsRewardModel reward)
        {
            return _controllerRunner.Run<AuctionsTraderStatusPopupController, AuctionsPopupResult>(_controller, c => { c.WithData(reward); });
        }
    }
}
