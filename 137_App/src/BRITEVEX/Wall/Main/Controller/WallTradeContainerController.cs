// The wall popup's trade container: when a trade feature is on, shows a button per feature on (its art, when it can be
// asked next), opens the picked feature's ask screen, and closes the container when a feature's trade ends.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using SF.Common.Controllers.Infra;
using BRITEVEX.Presenters.Presenter;
using BRITEVEX.Segmentation.API;
using BRITEVEX.Wall.API.WallTrade;
using BRITEVEX.Wall.API.WallTrade.Models;
using BRITEVEX.Wall.Config;
using BRITEVEX.Wall.Main.Command;
using BRITEVEX.Wall.Main.Monitor;
using BRITEVEX.Wall.Main.Presenter;
using BRITEVEX.Wall.Main.Presenter.TradeContainer;
using BRITEVEX.Wall.Main.UI.Contract;
using BRITEVEX.Wall.Model.Trade;
using XLog;

namespace BRITEVEX.Wall.Main.Controller
{
    public class WallTradeContainerController : ControllerBase
    {
        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(WallTradeContainerController));

        private readonly IWallTradeContainerView _view;
        private readonly IWallTradeContainerInfoProvider _infoProvider;
        private readonly Func<IWallTradeAskService> _askServiceFactory;
        private readonly IWallOpenFeatureForAskCommand _openFeatureForAskCommand;
        private readonly IWallOpenTradeFeatureAnalyticsCommand _analyticsCommand;
        private readonly IWallTradeContainerFeatureExpiredMonitor _expiredMonitor;
        private readonly IPresenterFactory _presenterFactory;
        private readonly Dictionary<GameFeature, WallTradeFeatureAskInfoModel> _askInfos = new Dictionary<GameFeature, WallTradeFeatureAskInfoModel>();
        private WallTradeContainerPresenter _presenter;

        public WallTradeContainerController(IWallTradeContainerView view, IWallTradeContainerInfoProvider infoProvider,
            Func<IWallTradeAskService> askServiceFactory, IWallOpenFeatureForAskCommand openFeatureForAskCommand,
            IWallOpenTradeFeatureAnalyticsCommand analyticsCommand, IWallTradeContainerFeatureExpiredMonitor expiredMonitor,
            IPresenterFactory presenterFactory)
        {
            _view = view;
            _infoProvider = infoProvider;
            _askServiceFactory = askServiceFactory;
            _openFeatureForAskCommand = openFeatureForAskCommand;
            _analyticsCommand = analyticsCommand;
            _expiredMonitor = expiredMonitor;
            _presenterFactory = presenterFactory;
        }

        protected override async void OnStart()
        {
            if (!_infoProvider.IsTradeContainerEnabled)
                return;

            var models = await PrepareFeatures();
            if (!IsControllerAlive || models.Length == 0)
                return;

            var assets = await _infoProvider.GetContainerAssets();
            if (!IsControllerAlive)
                return;

            _presenter = _presenterFactory.CreateWithParam<WallTradeContainerPresenter, IWallTradeContainerView, WallTradeContainerPresenterParameters>(
                _view, new WallTradeContainerPresenterParameters(models, assets.ButtonUpUrl, assets.ButtonPushedUrl, StopToken));
            _presenter.FeatureClicked += OnFeatureClicked;
            _expiredMonitor.FeatureExpired += OnFeatureExpired;
            _expiredMonitor.AddMonitoredFeatures(models);
        }

        private async Task<WallTradeContainerFeatureModel[]> PrepareFeatures()
        {
            var models = new List<WallTradeContainerFeatureModel>();
            foreach (var feature in _infoProvider.EnabledFeatures)
            {
                try
                {
                    var askService = _askServiceFactory();
                    askService.Init(feature);
                    var info = await askService.GetTradeFeatureInfo();
                    if (info == WallTradeFeatureAskInfoModel.Empty)
                        continue;
                    _askInfos[feature] = info;
                    var assets = await _infoProvider.GetItemAssets(info.AssetId);
                    models.Add(new WallTradeContainerFeatureModel(feature, assets.ImageUrl, assets.Title, info.NextAskTimestamp,
                        info.FeatureExpirationTime, Task.FromResult(assets != WallTradeItemAssetsModel.Empty)));
                }
                catch (Exception e) when (!(e is OperationCanceledException))
                {
                    Log.Warn($"The trade feature {feature} is left out of the wall's container: {e.Message}");
                }
            }

            return models.ToArray();
        }

        private async void OnFeatureClicked(WallTradeContainerFeaturePresenter featurePresenter)
        {
            var feature = featurePresenter.FeatureModel.Feature;
            if (!_askInfos.TryGetValue(feature, out var info))
                return;
            _presenter.CloseContainer();
            _analyticsCommand.Execute(feature);
            await _openFeatureForAskCommand.Execute(info, this, ViewContext);
        }

        private void OnFeatureExpired()
        {
            _presenter?.CloseContainer();
        }

        protected override void OnStop()
        {
            if (_presenter != null)
                _presenter.FeatureClicked -= OnFeatureClicked;
            _expiredMonitor.FeatureExpired -= OnFeatureExpired;
        }
    }
}
