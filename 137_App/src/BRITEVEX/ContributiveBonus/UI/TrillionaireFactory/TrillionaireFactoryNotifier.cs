using System;
using EventBus;
using EventBus.Extensions;

namespace BRITEVEX.ContributiveBonus.UI.TrillionaireFactory
{
    /// <summary>
    /// The program's own class, written from its caller (TrillionaireFactoryConfiguration.CreateNotifier): watches the
    /// slots' requests to show the bonus's updated states (a TrillionaireFactory slot holds its spin on "UpdateState"
    /// until "ShowingStatesUpdated") and answers them, until disposed. No server pushes the states' updates here, so
    /// there is nothing new to show and the answer comes at once.
    /// </summary>
    public class TrillionaireFactoryNotifier : IContributiveBonusNotifier
    {
        private readonly IEventBusService _eventBusService;
        private IDisposable _subscription;

        public TrillionaireFactoryNotifier(IEventBusService eventBusService, int[] machineIds)
        {
            _eventBusService = eventBusService;
        }

        public void SubscribeOnUpdate()
        {
            _subscription = _eventBusService.SubscribeSimple("BRITEVEX.ContributiveBonus", "UpdateState",
                () => _eventBusService.PublishSimple("BRITEVEX.ContributiveBonus", "ShowingStatesUpdated"));
        }

        public void Dispose()
        {
            _subscription?.Dispose();
            _subscription = null;
        }
    }
}
