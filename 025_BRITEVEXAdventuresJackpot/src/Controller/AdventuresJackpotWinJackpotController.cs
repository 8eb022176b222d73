/*
 * Shows the jackpot win popup for an amount and wedge type, and completes with true only after the
 * player presses collect. OnStart chains resource loading, presenter creation, presenter setup and
 * showing the popup. A failed load or a presenter without a view completes with false instead.
 * Setup subscribes to the view's collect event; collecting can first share the amount through the
 * sharing module via the generic command proxy, and then the controller completes. WithData must
 * set the amount and type before the chain reaches InitPresenter.
 */
using System.Threading.Tasks;
using Core;
using JetBrains.Annotations;
using Monosyne;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using SF.Common;
using SF.Common.Controllers.Infra;
using SF.Common.Logging;
using SF.Common.View;
using BRITEVEX.AdventuresJackpot.Sharing;
using BRITEVEX.AdventuresJackpot.View.Popup;
using BRITEVEX.AdventuresJackpot.View.Presenter;
using BRITEVEX.CommunalJackpot.API.Enum;
using BRITEVEX.EventBusExtensions.Commands;
using BRITEVEX.Presenters.Presenter;
using BRITEVEX.RemoteResourcesExtensions.Assets;
using XLog;

namespace BRITEVEX.AdventuresJackpot.Controller
{
    public class AdventuresJackpotWinJackpotController : UIControllerWithResultBase<bool>
    {
        private static readonly Logger Log = LogManager.Default.GetLogger("AdventuresJackpotWinJackpotController");

        private readonly IPresenterFactory _presenterFactory;
        private readonly IRemoteAssetsHandler _assetsHandler;
        private readonly GenericCommandProxy _commandProxy;

        private AdventuresJackpotWinJackpotPresenter _jackpotWinPresenter;

        //service data
        double _amount;
        /// <summary>
        /// This field and _amount above are written only by WithData. The amount goes to the
        /// presenter and to the share text; the type goes to the presenter's jackpot state.
        /// </summary>
        CommunalJackpotWedgeType _jackpotType;

        private bool IsPresenterValid => _jackpotWinPresenter?.View != null;

        public AdventuresJackpotWinJackpotController([NotNull] IUIFactory uiFactory, [NotNull] IOverlayFactory overlayFactory, 
            [NotNull] IPresenterFactory presenterFactory, [NotNull] IRemoteAssetsHandler assetsHandler, 
            [NotNull] GenericCommandProxy commandProxy) : 
            base(uiFactory, overlayFactory)
        {
            _presenterFactory = presenterFactory;
            _assetsHandler = assetsHandler;
            _commandProxy = commandProxy;
        }

        protected override void OnInitialize()
        {
            
        }

        protected override void OnStart()
        {
            // This chain has no Finally step. If loading or presenter creation fails, the checks
            // below complete the controller with false.
            Observable.FromAsync(LoadResources)
                .ThenIf(AreResourcesLoaded, CreatePresenter, null, StopToken)
                .ThenIf(IsPresenterCreated, InitPresenter, false, StopToken)
                .ThenIf(_ => IsPresenterValid, ShowPopup, new OperationResult<Unit>(), StopToken);
        }

        private bool AreResourcesLoaded(bool result)
        {
            if (!result)
            {
                Log.Error(LogCategory.Feature,"AdventuresJackpot: Jackpot win resources not loaded");
                // Completing here ends the controller with false, and returning false stops the
                // chain before a presenter is created.
                Complete(false);
            }
            return result;
        }

        private Task<bool> LoadResources()
        {
            return _assetsHandler.RequestAndWait(AdventuresJackpotAssetsTag.JackpotWinPopup, StopToken);
        }

        private Task<AdventuresJackpotWinJackpotPresenter> CreatePresenter()
        {
            return _presenterFactory.CreateWithViewAsync<AdventuresJackpotWinJackpotPresenter, AdventuresJackpotWinJackpotPopup>(StopToken);
        }

        private bool IsPresenterCreated(AdventuresJackpotWinJackpotPresenter presenter)
        {
            _jackpotWinPresenter = presenter;
            if (!IsPresenterValid)
            {
                Complete(false);
            }
            return IsPresenterValid;
        }

        private Task<bool> InitPresenter()
        {
            _jackpotWinPresenter.ViewContainer.Initialize();
            _jackpotWinPresenter.SetJackpotState(_amount, _jackpotType);
            // The handler is removed again in OnDispose, just before the view container is
            // disposed.
            _jackpotWinPresenter.View.OnCollectClicked += CollectReward;
            return Task.FromResult(true);
        }

        private void CollectReward(bool withSharing)
        {
            // Finally runs ClosePopup after the share task ends, whether it succeeded or failed,
            // so the controller completes with true either way.
            ShareIfNeeded(withSharing)
                .Finally(ClosePopup);
        }

        private void ClosePopup()
        {
            Complete(true);
        }

        private Task ShareIfNeeded(bool withSharing)
        {
            // Without sharing, the completed task lets Finally close the popup at once.
            if (!withSharing)
            {
                return Task.CompletedTask;
            }

            // The amount is formatted with ToCommaSeparatedString and wrapped in the sharing
            // payload. It is then sent as the Share command of the BRITEVEX.Sharing module with
            // this controller's view context and stop token.
            var amountText = _amount.ToCommaSeparatedString();
            var sharing = new AdventuresJackpotSharing(amountText);
        
            return _commandProxy.Execute(
                "BRITEVEX.Sharing", 
                "Share",
                new BRITEVEX.Sharing.API.Command.ShareParams(sharing, ViewContext, StopToken));
        }

        public void WithData(double amount, CommunalJackpotWedgeType jackpotType)
        {
            _amount = amount;
            _jackpotType = jackpotType;
        }

        private Task<OperationResult<Unit>> ShowPopup()
        {
            return ViewContext.Show<Unit, AbstractNode>(_jackpotWinPresenter.View as AdventuresJackpotWinJackpotPopup, StopToken);
        }

        protected override void OnStop()
        {
            
        }

        protected override void OnDispose()
        {
            if (IsPresenterValid)
            {
                // The collect handler is removed before the view container is disposed, and only
                // when the presenter and its view exist.
                _jackpotWinPresenter.View.OnCollectClicked -= CollectReward;
                _jackpotWinPresenter.ViewContainer.Dispose();
            }
        }
    }
}
