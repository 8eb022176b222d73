/*
 * Runs the failed-challenge flow over the event bus. It offers a paid spins extension, and when
 * none is offered, declined or not bought, it restarts the failed challenges. OnStart subscribes
 * to two requests and OnStop disposes them. The PrepareExtendedSpinsPaymentPageData request waits
 * for failed challenges, looks up the extension option and stores it in _pageModel. The later
 * HandleExtendedSpins request reads that field, shows the tooltip, then buys or restarts. The
 * prepare request must come first, because HandleExtendedSpins does nothing while _pageModel is
 * Empty.
 */
using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using EventBus;
using EventBus.Extensions;
using Monosyne;
using Monosyne.Ext;
using PaymentPageTemplate.API;
using PaymentPageTemplate.API.Model;
using SF.Common;
using SF.Common.Controllers.Infra;
using SF.Common.UI;
using BRITEVEX.AutofacExtensions.Controllers;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.Dashes.Common;
using BRITEVEX.Dashes.RegularChallenges.Api.Challenges.Model;
using BRITEVEX.Dashes.RegularChallenges.Command;
using BRITEVEX.Dashes.RegularChallenges.Contracts;
using BRITEVEX.Dashes.RegularChallenges.Service;
using BRITEVEX.Dashes.RegularChallenges.Settings;
using BRITEVEX.Payments.API;
using BRITEVEX.Payments.API.Model;
using XLog;

namespace BRITEVEX.Dashes.RegularChallenges.Controller
{
    public class DashesRegularChallengesFailedMissionController : ControllerBase
    {
        private readonly IDashesRegularChallengesService _service;
        private readonly DashesRegularChallengesSettings _settings;
        private readonly ICommandFactory _commandFactory;
        private readonly IControllerRunner _controllerRunner;
        private readonly IEventBusSubscriber _subscriber;

        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(DashesRegularChallengesFailedMissionController));
        
        private IDisposable[] _subscriptions;

        /// <summary>
        /// Written only by ProcessExtendSpinsPaymentPage and not reset after a purchase, so one
        /// prepared option stays usable for later HandleExtendedSpins requests.
        /// </summary>
        private PaymentPageTemplateOptionModel _pageModel = PaymentPageTemplateOptionModel.Empty;
        
        public DashesRegularChallengesFailedMissionController(IDashesRegularChallengesService service, DashesRegularChallengesSettings settings, ICommandFactory commandFactory, IControllerRunner controllerRunner, IEventBusSubscriber subscriber)
        {
            _service = service;
            _settings = settings;
            _commandFactory = commandFactory;
            _controllerRunner = controllerRunner;
            _subscriber = subscriber;
        }


        protected override void OnInitialize()
        {
        }

        protected override void OnStart()
        {
            _subscriptions = new[]
            {
                _subscriber.SubscribeRequestWithoutResponse<ExtendedSpinsPageRequestDto>("BRITEVEX.Dashes.RegularChallenges", "PrepareExtendedSpinsPaymentPageData", OnGetPaymentPage),
                _subscriber.SubscribeRequestWithoutResponse<ExtendedSpinsRequestDto>("BRITEVEX.Dashes.RegularChallenges", "HandleExtendedSpins", OnHandleExtendedSpins)
            };
        }

        private async Task OnGetPaymentPage(ExtendedSpinsPageRequestDto dto, CancellationTokenSource cts)
        {
            // Linking lets either the request's own cancellation or the controller stopping cancel
            // the chain; the using disposes the linked source once the chain finishes.
            using (var linkedCts = CancellationTokenSource.CreateLinkedTokenSource(cts.Token, StopToken))
            {
                await Observable
                    .FromAsync(CheckStorageUpdated)
                    .Then(storage => GetExtendSpinsPaymentPage(storage, dto), linkedCts.Token)
                    .Then(ProcessExtendSpinsPaymentPage, linkedCts.Token);
            }
        }

        private async Task<DashesRegularChallengesStorage> CheckStorageUpdated()
        {
            // When no failed challenge is present yet, this waits for ChallengesUpdated to be
            // raised, then returns the storage without checking HasFailed again.
            if (!_service.ChallengesStorage.HasFailed)
            {
                Log.Info("Storage don't contain failed challenges - wait for update");
                await Core.Utils.TaskUtils.FromEvent(
                    act => _service.ChallengesUpdated += act,
                    act => _service.ChallengesUpdated -= act);
            }

            return _service.ChallengesStorage;
        }

        private Task<PaymentPageTemplateOptionModel> GetExtendSpinsPaymentPage(DashesRegularChallengesStorage storage, ExtendedSpinsPageRequestDto dto)
        {
            // An option is fetched only when the storage reports an extension as available and the
            // settings accept the reported progress; otherwise Empty sends the flow straight to
            // restarting.
            return storage.HasExtended && _settings.IsEligibleForSpinsExtension(dto.Progress)
                ? _commandFactory.Get<DashesRegularChallengesGetExtendSpinsPaymentPageCommand>().Execute()
                : Task.FromResult(PaymentPageTemplateOptionModel.Empty);
        }

        private Task<Unit> ProcessExtendSpinsPaymentPage(PaymentPageTemplateOptionModel pageModel)
        {
            _pageModel = pageModel;
            // A non-empty option stops here and waits for HandleExtendedSpins; an empty one means
            // no extension is offered, so failed challenges restart at once.
            return _pageModel != PaymentPageTemplateOptionModel.Empty ? Task.FromResult(Unit.Nothing) : TryStartChallenge();
        }
        
        private async Task OnHandleExtendedSpins(ExtendedSpinsRequestDto dto, CancellationTokenSource cts)
        {
            if (_pageModel == PaymentPageTemplateOptionModel.Empty)
                return;

            using (var linkedCts = CancellationTokenSource.CreateLinkedTokenSource(cts.Token, StopToken))
            {
                var token = linkedCts.Token;

                await ShowExtendedSpinsTooltip(dto, token).Then(r => ProcessTooltipResult(r, token), token);
            }
        }

        private Task<DashesPopupResult> ShowExtendedSpinsTooltip(ExtendedSpinsRequestDto dto, CancellationToken token)
        {
            return _controllerRunner.Run<DashesRegularChallengesExtendedSpinsTooltipController, DashesPopupResult>(this, c => c.WithData(_pageModel, dto), null, null, token);
        }

        private Task<Unit> ProcessTooltipResult(DashesPopupResult result, CancellationToken token)
        {
            // Only Accept leads to the purchase; any other tooltip result restarts the failed
            // challenges without buying.
            return result == DashesPopupResult.Accept ? BuyExtendedSpins(token).Then(ProcessPurchaseResult, token) : TryStartChallenge();
        }
        
        private async Task<Unit> TryStartChallenge()
        {
            // Reads the service's current storage, not the one passed down the chain, and skips
            // the Start call when no challenge is failed.
            var failedChallenges = _service.ChallengesStorage.Challenges.Where(c => c.IsFailed).ToArray();
            if (failedChallenges.Length > 0)
            {
                await _service.Start(failedChallenges);
            }

            return Unit.Nothing;
        }

        private Task<SecondCurrencySpendingResultType> BuyExtendedSpins(CancellationToken token)
        {
            return _commandFactory.Get<DashesRegularChallengesBuyExtendSpinsCommand>().Execute(this, _pageModel, token);
        }

        /// <summary>
        /// A completed purchase leaves the challenges to the purchase command's refresh; any other
        /// result restarts them. Being async void, its restart cannot be awaited by the chain that
        /// calls it.
        /// </summary>
        private async void ProcessPurchaseResult(SecondCurrencySpendingResultType result)
        {
            if (result == SecondCurrencySpendingResultType.Purchased)
                return;

            await TryStartChallenge();
        }

        protected override void OnStop()
        {
            _subscriptions.DisposeAll();
        }

        protected override void OnDispose()
        {
        }
    }
}
