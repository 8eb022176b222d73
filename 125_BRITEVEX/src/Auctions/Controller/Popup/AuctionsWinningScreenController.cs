/*
 * Drives the auctions winning screen. WithData stores the win and info models plus a function that
 * starts prize collection, and SetPopupData pushes the models to the presenter and subscribes to
 * its Opened and Collect events. Opening the screen starts the collection task and the showing
 * animation. Pressing collect waits for that task, maps its result to a popup result and completes
 * the popup with it. CustomizePopup can restyle the screen with a formatted reward asset, and
 * disposal detaches the Opened handler.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using SF.Common.Time;
using SF.Common.UI;
using SF.Common.UI.Animations;
using BRITEVEX.Auctions.Api.Dto;
using BRITEVEX.Auctions.Api.Model;
using BRITEVEX.Auctions.Api.Model.Extension;
using BRITEVEX.Auctions.Controller.Event;
using BRITEVEX.Auctions.View.Popup.Interface;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.Auctions.View.AssetConfigs;
using BRITEVEX.Auctions.View.Popup;
using BRITEVEX.Contracts.Balance;
using BRITEVEX.Presenters.Presenter;
using BRITEVEX.RemoteResourcesExtensions.Assets;
using BRITEVEX.AutofacExtensions.Controllers;
using BRITEVEX.Auctions.View.Presenter;
using SF.Common.Controllers.Infra;
using static SF.Common.TaskExtensions;

namespace BRITEVEX.Auctions.Controller.Popup
{
    public class AuctionsWinningScreenController :
        AuctionsPopupController<AuctionsWinningScreenPresenter, AuctionsWinningScreen, IAuctionsWinningScreen>
    {
        private readonly IAuctionsAssetsFormatter _formatter;
        private readonly IBalanceProvider _balanceProvider;
        private readonly IDateTimeService _dateTimeService;
        private readonly IControllerRunner _controllerRunner;
        private AuctionsWinModel _winModel;
        private AuctionsInfoModel _infoModel;
        /// <summary>
        /// Called in OnWinningScreenOpened before the showing animation starts, so collection is
        /// already running while the screen animates in.
        /// </summary>
        private Func<Task<AuctionsInfoModel>> _collectTaskFunc;
        /// <summary>
        /// Null until Opened fires. OnCollect chains onto it, so Collect has to arrive after
        /// Opened.
        /// </summary>
        private Task<AuctionsInfoModel> _collectTask;

        public AuctionsWinningScreenController(IPresenterFactory presenterFactory, ICommandFactory commandFactory,
            IRemoteAssetsHandler assetsHandler, IAuctionsAssetsFormatter formatter, IBalanceProvider balanceProvider,
            IDateTimeService dateTimeService, IControllerRunner controllerRunner)
            : base(presenterFactory, commandFactory, assetsHandler)
        {
            _formatter = formatter;
            _balanceProvider = balanceProvider;
            _dateTimeService = dateTimeService;
            _controllerRunner = controllerRunner;
        }

        protected override string AssetsTag => "auctions_winning_screen";

        public void WithData(AuctionsWinModel winModel, AuctionsInfoModel infoModel,
            Func<Task<AuctionsInfoModel>> collectTaskFunc)
        {
            _winModel = winModel;
            _infoModel = infoModel;
            _collectTaskFunc = collectTaskFunc;
        }

        protected override void SetPopupData()
        {
            Presenter.SetData(_winModel, _infoModel);
            Presenter.Opened += OnWinningScreenOpened;
            Presenter.Collect += OnCollect;
        }

        private void OnCollect()
        {
            // Each step receives StopToken. The popup completes with whatever ProcessCollectResult
            // yields, which includes the nested popup's result when collection fails.
            _collectTask
                .Then(ProcessCollectResult, StopToken)
                .Then(Complete, StopToken);
        }

        private Task<AuctionsPopupResult> ProcessCollectResult(AuctionsInfoModel info)
        {
            // An empty info model from the collect task is reported as Error, and the balance is
            // not touched.
            if (info == AuctionsInfoModel.Empty)
            {
                return Task.FromResult(AuctionsPopupResult.Error);
            }

            // On a collecting error the generic popup is run as a prize issue, and its result
            // becomes this popup's result. No coins are credited in this case.
            if (info.Status == AuctionsStatus.CollectingError)
            {
                return _controllerRunner.Run<AuctionsGenericPopupController, AuctionsPopupResult>(
                    this, c => c.AsPrizeIssue(), null, ViewContext);
            }

            // Coins are credited before the expiration check, so both the Close and Expired
            // outcomes add the reward to the balance.
            UpdateBalance();

            // Example: if Expiration is an hour ahead, or a current item exists, the result is
            // Close. Expired is returned only when Expiration has already passed and CurrentItem
            // is Empty.
            if (info.Expiration >= _dateTimeService.UtcNow() ||
                info.CurrentItem != AuctionsItemModel.Empty)
            {
                return Task.FromResult(AuctionsPopupResult.Close);
            }

            return Task.FromResult(AuctionsPopupResult.Expired);
        }

        private void OnWinningScreenOpened()
        {
            _collectTask = _collectTaskFunc();
            Presenter.RunShowingAnimation(StopToken);
        }

        private void UpdateBalance()
        {
            // Only the amount that GetCoinsAmount extracts from the rewards is added to the
            // balance.
            _balanceProvider.Balance.IncreaseBalance(_winModel.Rewards.GetCoinsAmount());
        }

        protected override Task<bool> CustomizePopup()
        {
            // Without an extra SKU no customization runs and true is returned at once. With one,
            // the customization's own boolean is discarded and mapped to true.
            if (_winModel.Rewards.HasExtraSku())
            {
                return Customize(Presenter, StopToken, new[] { _formatter.FormatReward(_winModel.Rewards) })
                    .Then(_ => Task.FromResult(true), StopToken);
            }

            return Task.FromResult(true);
        }

        private Task<bool> Customize(DynamicAssets.API.ICustomizableViewItem winningScreen, CancellationToken token,
            string[] assets)
        {
            // Uses the asset id of the info model given to WithData and applies the formatted
            // reward strings to the given view item with the All strategy.
            return CommandFactory
                .Get<DynamicAssets.API.IDynamicAssetsCustomizationCommand>()
                .CustomizeAsMedia(_infoModel.AssetId, assets,
                    winningScreen, DynamicAssets.API.DynamicAssetsCustomizationStrategy.All, token);
        }

        protected override void OnDispose()
        {
            // The null check lets disposal proceed even when no presenter exists, before the base
            // class disposes.
            if (Presenter != null)
            {
                Presenter.Opened -= OnWinningScreenOpened;
            }

            base.OnDispose();
        }
    }
}
