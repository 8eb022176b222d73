/*
 * Triggers loading of the unlock-feature data. The command ignores its payload and returns the
 * service's InitUnlockFeaturesData task, so it finishes only once the server data has been fetched
 * and built.
 */
using System.Threading.Tasks;
using EventBus;
using EventBus.Extensions.Commands;

namespace BRITEVEX.UnlockFeature.Command
{
    public class InitUnlockFeaturesDataCommand : EventBusCommand<object>
    {
        private readonly IUnlockFeaturesService _unlockFeaturesService;

        public InitUnlockFeaturesDataCommand(ResponseWithTopic responseWithTopic, IEventBusService busService, IUnlockFeaturesService unlockFeaturesService) : base(responseWithTopic, busService)
        {
            _unlockFeaturesService = unlockFeaturesService;
        }

        protected override Task ProcessCommand(object data) => _unlockFeaturesService.InitUnlockFeaturesData();
    }
}
