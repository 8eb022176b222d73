/*
 * Shows the prize-win popup for a mini-game result and always completes with true once the flow
 * ends. OnStart chains the steps: request the reward popup resources, create the presenter with
 * its view, set it up with the reward data, optionally restyle it from a dynamic asset, then show
 * it. Each ThenIf step runs only when the previous check passes. The Finally call completes the
 * controller whether or not the popup was shown. WithData supplies the model, asset id, asset key
 * and wedge type these steps read, so it has to be called before the controller starts.
 */
using System.Threading.Tasks;
using Core;
using JetBrains.Annotations;
using Monosyne;
using Monosyne.Scene.V3;
using SF.Common;
using SF.Common.Controllers.Infra;
using SF.Common.Logging;
using SF.Common.View;
using BRITEVEX.AdventuresJackpot.View.Popup;
using BRITEVEX.AdventuresJackpot.View.Presenter;
using BRITEVEX.AutofacExtensions.Controllers;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.CommunalJackpot.API.Enum;
using BRITEVEX.CommunalJackpot.API.Model;
using BRITEVEX.DynamicAssets.API;
using BRITEVEX.Presenters.Presenter;
using BRITEVEX.RemoteResourcesExtensions.Assets;
using XLog;

namespace BRITEVEX.AdventuresJackpot.Controller
{
    public class AdventuresJackpotPrizeWinPopupController : UIControllerWithResultBase<bool>
    {
        private static readonly Logger Log = LogManager.Default.GetLogger("AdventuresJackpotPrizeWinPopupController");

        private readonly IPresenterFactory _presenterFactory;
        private readonly ICommandFactory _commandFactory;
        private readonly IRemoteAssetsHandler _assetsHandler;
        
        private CommunalJackpotMiniGameResultModel _model;
        private AdventuresJackpotPrizeWinPresenter _prizePopupPresenter;
        private string _assetId;
        private string _assetKey;
        private CommunalJackpotWedgeType _wedgeType;
        
        /// <summary>
        /// True only when a presenter exists and has a view; it guards customization and disposal.
        /// </summary>
        private bool IsPresenterValid => _prizePopupPresenter?.View != null;

        public AdventuresJackpotPrizeWinPopupController([NotNull] IUIFactory uiFactory, [NotNull] IOverlayFactory overlayFactory, 
            [NotNull] IPresenterFactory presenterFactory, [NotNull] ICommandFactory commandFactory, 
            IRemoteAssetsHandler assetsHandler) : 
            base(uiFactory, overlayFactory)
        {
            _presenterFactory = presenterFactory;
            _commandFactory = commandFactory;
            _assetsHandler = assetsHandler;
        }

        protected override void OnInitialize()
        {
            
        }

        protected override void OnStart()
        {
            Observable.FromAsync(LoadResources)
                .ThenIf(AreResourcesLoaded, CreatePresenter, null, StopToken)
                .ThenIf(IsPresenterCreated, InitPresenter, false, StopToken)
                .ThenIf(_ => IsPresenterValid, CustomizePopup, false, StopToken)
                .ThenIf(customizationSuccessful => customizationSuccessful, ShowPopup, new OperationResult<Unit>(), StopToken)
                .Finally(() => Complete(true));
        }

        private Task<AdventuresJackpotPrizeWinPresenter> CreatePresenter()
        {
            return _presenterFactory.CreateWithViewAsync<AdventuresJackpotPrizeWinPresenter, AdventuresJackpotPrizeWinPopup>(StopToken);
        }

        private Task<bool> LoadResources()
        {
            return _assetsHandler.RequestAndWait(AdventuresJackpotAssetsTag.RewardPopup, StopToken);
        }

        /// <summary>
        /// A failed load is only logged here; the chain skips the later steps and Finally still
        /// completes with true.
        /// </summary>
        private bool AreResourcesLoaded(bool result)
        {
            if (!result)
            {
                Log.Error(LogCategory.Feature,"AdventuresJackpot: Prize popup resources not loaded");
            }
            return result;
        }

        private bool IsPresenterCreated(AdventuresJackpotPrizeWinPresenter presenter)
        {
            // Stores the presenter even when its view is missing, so later checks go through
            // IsPresenterValid instead of null tests.
            _prizePopupPresenter = presenter;
            return IsPresenterValid;
        }

        private Task<bool> CustomizePopup()
        {
            // With no asset id the popup keeps its default look and is still shown, because
            // returning true lets the ShowPopup step run.
            if (string.IsNullOrEmpty(_assetId))
            {
                return Task.FromResult(true);
            }
            // The asset key is the only asset name passed, the same key that InitPresenter gave to
            // SetData.
            return _commandFactory.Get<IDynamicAssetsCustomizationCommand>().CustomizeAsMedia(_assetId, new[] { _assetKey }, (ICustomizableViewItem)_prizePopupPresenter.View, DynamicAssetsCustomizationStrategy.Optional, StopToken);
        }

        private Task<bool> InitPresenter()
        {
            _prizePopupPresenter.ViewContainer.Initialize();
            _prizePopupPresenter.SetReward(_model, _wedgeType);
            _prizePopupPresenter.SetData(_assetKey);
            return Task.FromResult(true);
        }

        public void WithData(CommunalJackpotMiniGameResultModel model, string assetId, string assetKey, CommunalJackpotWedgeType wedgeType)
        {
            _model = model;
            _assetId = assetId;
            _assetKey = assetKey;
            _wedgeType = wedgeType;
        }

        private Task<OperationResult<Unit>> ShowPopup()
        {
            return ViewContext.Show<Unit, AbstractNode>(_prizePopupPresenter.View as AdventuresJackpotPrizeWinPopup, StopToken);
        }

        protected override void OnStop()
        {
            
        }

        protected override void OnDispose()
        {
            // Disposal of the view container is skipped when the presenter or its view was never
            // created.
            if (IsPresenterValid)
            {
                _prizePopupPresenter.ViewContainer.Dispose();
            }
        }
    }
}
