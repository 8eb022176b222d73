/*
 * Shows the jackpot win popup for one amount and jackpot type. WithData must be called before
 * start, because SetPresenterData reads those fields after the win popup assets load. The collect
 * click is a one-shot handler: it optionally shares the win through the generic command proxy,
 * then closes the popup whether sharing succeeds or fails. Disposal detaches the handler if the
 * view exists.
 */
using System;
using System.Threading.Tasks;
using System.Reactive.Linq;
using BRITEVEX.CommunalJackpot.API.Enum;
using BRITEVEX.EventBusExtensions.Commands;
using BRITEVEX.Presenters.Presenter;
using BRITEVEX.RegistrationReminders.API.Model;
using BRITEVEX.RemoteResourcesExtensions.Assets;
using BRITEVEX.SagaJackpot.Enum;
using BRITEVEX.SagaJackpot.Sharing;
using BRITEVEX.SagaJackpot.View.Interface;
using BRITEVEX.SagaJackpot.View.Popup;
using BRITEVEX.SagaJackpot.View.Presenter;
using BRITEVEX.Sharing.API.Command;
using Monosyne.Ext;
using XLog;

namespace BRITEVEX.SagaJackpot.Controller
{
    public class SagaJackpotWinJackpotController : SagaJackpotPopupControllerBase<SagaJackpotWinJackpotPresenter, SagaJackpotWinJackpotPopup, ISagaJackpotWinJackpotPopup>
    {
        private readonly GenericCommandProxy _commandProxy;
        private readonly Logger _log = LogManager.Default.GetLogger(nameof(SagaJackpotWinJackpotController));

        private double _amount;
        private CommunalJackpotWedgeType _jackpotType;

        protected override Logger Log => _log;

        /// <summary>
        /// Passed to the base pipeline, which waits for these assets before creating the presenter.
        /// </summary>
        protected override string AssetsTag => "saga_jackpot_win_popup";

        public SagaJackpotWinJackpotController(IPresenterFactory presenterFactory, IRemoteAssetsHandler assetsHandler, GenericCommandProxy commandProxy) :
            base(presenterFactory, assetsHandler)
        {
            _commandProxy = commandProxy;
        }

        /// <summary>
        /// Without this call, the popup shows an amount of zero and the enum's default jackpot
        /// type.
        /// </summary>
        public void WithData(double amount, CommunalJackpotWedgeType jackpotType)
        {
            _amount = amount;
            _jackpotType = jackpotType;
        }

        protected override void SetPresenterData()
        {
            Presenter.SetJackpotState(_amount, _jackpotType);
            // Detached again in CollectReward or OnDispose, whichever runs first.
            Presenter.View.OnCollectClicked += CollectReward;
        }

        private void CollectReward(bool withSharing)
        {
            // Detached first so a second click cannot start another share or close.
            Presenter.View.OnCollectClicked -= CollectReward;

            // Finally closes the popup once sharing completes or faults; the share result itself
            // is discarded.
            Observable.FromAsync(() => ShareIfNeeded(withSharing))
                .Finally(() => Presenter.View.ClosePopup())
                .Subscribe();
        }

        private Task<ShareResult> ShareIfNeeded(bool withSharing)
        {
            if (withSharing)
            {
                var sharingData = new SagaJackpotSharing(_amount.ToCommaSeparatedString());
                // Dispatched by module and method name through the proxy, with this controller's
                // view context and stop token.
                return _commandProxy.Execute<ShareResult, ShareParams>(
                    "BRITEVEX.Sharing",
                    nameof(ISharingCommand.Share),
                    new ShareParams(
                        sharingData,
                        ViewContext,
                        StopToken,
                        RegistrationReminderTriggers.Sharing
                    )
                );
            }

            // With sharing off, an Error result is returned only to satisfy the return type;
            // CollectReward ignores it.
            return Task.FromResult(new ShareResult(ShareOperationResult.Error));
        }

        protected override void OnDispose()
        {
            // Guarded because Presenter or its view may be missing if creation failed, and
            // accessing the view would then throw.
            if (IsPresenterCreated)
            {
                Presenter.View.OnCollectClicked -= CollectReward;
            }

            base.OnDispose();
        }
    }
}
