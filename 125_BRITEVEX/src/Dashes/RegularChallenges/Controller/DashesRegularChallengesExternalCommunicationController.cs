/*
 * Exposes regular challenge data to other parts of the program over the event bus. While started,
 * it answers "GetData" requests on the "BRITEVEX.Dashes.RegularChallenges" channel with the
 * uncompleted challenge count and the expiration as Unix milliseconds, and publishes "DataUpdated"
 * each time the service raises ChallengesUpdated. The bus subscription and the service handler are
 * both removed on stop.
 */
namespace BRITEVEX.Dashes.RegularChallenges.Controller
{
    using System;
    using System.Threading;
    using System.Threading.Tasks;
    using EventBus;
    using EventBus.Extensions;
    using Contracts;
    using SF.Common.Controllers.Infra;
    using SF.Common.Time;
    using Monosyne;
    using SF.Common;
    using Monosyne.Ext;
    using Service;
    using Api.Challenges.Model;

    public class DashesRegularChallengesExternalCommunicationController : ControllerBase
    {
        private readonly IEventBusService _eventBusService;
        private readonly IDashesRegularChallengesService _regularChallengesService;
        private IDisposable _subscription;

        public DashesRegularChallengesExternalCommunicationController(
            IEventBusService eventBusService,
            IDashesRegularChallengesService regularChallengesService)
        {
            _eventBusService = eventBusService;
            _regularChallengesService = regularChallengesService;
        }

        protected override void OnInitialize()
        {
        }

        protected override void OnStart()
        {
            _subscription = _eventBusService.SubscribeRequestWithoutParam<DashesRegularChallengesDataDto>(
                "BRITEVEX.Dashes.RegularChallenges", "GetData", OnDashesRegularChallengesDataRequested);

            _regularChallengesService.ChallengesUpdated += OnChallengesUpdated;
        }

        private async Task<DashesRegularChallengesDataDto> OnDashesRegularChallengesDataRequested(CancellationTokenSource cts)
        {
            // The linked source cancels the storage load if either the requester cancels or this
            // controller stops; the using block disposes it once the load has finished.
            using (var linkedTokenSource = CancellationTokenSource.CreateLinkedTokenSource(cts.Token, StopToken))
            {
                var challenges = await _regularChallengesService.GetStorage(linkedTokenSource.Token);

                return GetDataToTransfer(challenges);
            }
        }

        private static DashesRegularChallengesDataDto GetDataToTransfer(DashesRegularChallengesStorage storage)
        {
            return new DashesRegularChallengesDataDto
            {
                Amount = storage.UncompletedCount,
                Expiration = storage.Expiration.ToUnixTimeTotalMilliseconds()
            };
        }

        private void OnChallengesUpdated()
        {
            // The notice carries no data; listeners are expected to send a "GetData" request to
            // read the new values.
            _eventBusService.PublishSimple("BRITEVEX.Dashes.RegularChallenges", "DataUpdated");
        }

        protected override void OnStop()
        {
            _regularChallengesService.ChallengesUpdated -= OnChallengesUpdated;

            // DisposeIfNotNull lets stop run safely even if start never created the subscription.
            _subscription.DisposeIfNotNull();
        }

        protected override void OnDispose()
        {
        }
    }
}
