/*
 * Answers an event-bus query with a boolean saying whether the payment screen should be hidden for
 * the active chase. ProcessCommand wraps ProcessCommandInternal in an observable whose Catch sends
 * any exception to OnException, so every path ends by setting Result. The checks run in order:
 * feature flag, then active chase lookup, then client info for that chase's id. The first two stop
 * early with false.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using EventBus;
using EventBus.Extensions.Commands;
using SF.Common;
using BRITEVEX.Segmentation.API;
using BRITEVEX.XHunt.Common.Service;
using Monosyne;

namespace BRITEVEX.XHunt.Bootstrap.Command
{
    internal class CheckHidePaymentCommand : EventBusCommand<Unit>
    {
        private readonly IXHuntService _huntService;
        private readonly IXHuntClientInfoProvider _clientInfoProvider;
        private readonly IFeatureProvider _featureProvider;

        public CheckHidePaymentCommand(
            ResponseWithTopic responseWithTopic,
            IEventBusService busService,
            IFeatureProvider featureProvider,
            IXHuntService huntService,
            IXHuntClientInfoProvider clientInfoProvider)
            : base(responseWithTopic, busService)
        {
            _featureProvider = featureProvider;
            _huntService = huntService;
            _clientInfoProvider = clientInfoProvider;
        }

        protected override async Task ProcessCommand(Unit unit)
        {
            // Exceptions from the service calls go to OnException instead of leaving the command,
            // so the caller gets false rather than a fault.
            await Observable.FromAsync(ProcessCommandInternal)
                .Catch(OnException, CancellationToken.None);
        }

        private async Task<Unit> ProcessCommandInternal()
        {
            if (!_featureProvider.IsFeatureIdEnabled(GameFeatureString.XHunt))
            {
                Result = false;
                return Unit.Nothing;
            }

            var activeChase = await _huntService.GetActiveChase();
            if (activeChase == null)
            {
                Result = false;
                return Unit.Nothing;
            }

            // Client info is requested only once an active chase exists, because the chase id is
            // the lookup key.
            var clientInfo = await _clientInfoProvider.GetClientInfo(activeChase.id);
            var hasClienInfo = clientInfo != null;
            // Missing client info counts as "do not hide", and the && keeps a null clientInfo from
            // being dereferenced.
            var hidePaymentScreen = hasClienInfo && clientInfo.hidePaymentScreen;

            // A non-short-circuit OR of two bools that are already computed. Owning the pass or
            // client info asking to hide gives true. For example, hasPass false and
            // hidePaymentScreen true give true.
            Result = activeChase.hasPass | hidePaymentScreen;
            return Unit.Nothing;
        }

        private Task<Unit> OnException(Exception ex)
        {
            // A failure reports false, the same value as the disabled-feature and no-chase paths.
            Result = false;
            return Task.FromResult(Unit.Nothing);
        }
    }
}
