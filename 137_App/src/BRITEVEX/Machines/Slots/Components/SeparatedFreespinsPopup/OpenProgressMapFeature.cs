// Written from the program's callers: BRITEVEX.Machines.Slots.Components.SeparatedFreespinsPopup.OpenProgressMapFeature, the
// feature that machines 444, 458 and 507 append as an IFeature beside the progress map component they tell not to open the map
// on init: their spin animations start it ("OpenProgressMapFeature"), and it opens the machine's progress map as that component
// would; it is running until the map is active (or its service unavailable), then idle again.
using System;
using Core.Utils;
using EventBus;
using BRITEVEX.EventBusExtensions.Params;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Games.Common;
using BRITEVEX.Machines.Slots.Games.Common.FeatureManager.Contracts;
using BRITEVEX.Machines.Slots.Games.Common.FeatureManager.Type;

namespace BRITEVEX.Machines.Slots.Components.SeparatedFreespinsPopup
{
    public partial class OpenProgressMapFeature : SlotComponentBase, IFeature
    {
        private readonly IEventBusService _eventBusService;
        private IDisposable _subscriptions;

        public OpenProgressMapFeature(IEventBusService eventBusService)
        {
            _eventBusService = eventBusService;
        }

        public FeatureIdentifier Identifier { get; } = new FeatureIdentifier(CommonConstants.OpenProgressMapFeatureId, 0);

        public FeatureStatus Status { get; } = new FeatureStatus();

        protected override void OnInitialize()
        {
            base.OnInitialize();
            _subscriptions = new CompositeDisposable(
                _eventBusService.Subscribe<int>("BRITEVEX.ProgressMap", "ActiveProgressMap", MapDone),
                _eventBusService.Subscribe<int>("BRITEVEX.ProgressMap", "MapServiceUnavailable", MapDone));
        }

        protected override void OnDispose()
        {
            _subscriptions?.Dispose();
            base.OnDispose();
        }

        public void OnSpinResponse(SpinResponseEx spinResponse)
        {
        }

        public void Run(string actionName = null)
        {
            Status.State = FeatureState.Run;
            _eventBusService.Publish("BRITEVEX.ProgressMap", "OpenProgressMap", new OpenProgressMapParams(GameId, false));
        }

        public void TrySkip()
        {
        }

        private void MapDone(int skinId)
        {
            if (skinId == GameId && Status.State == FeatureState.Run)
                Status.State = FeatureState.Idle;
        }
    }
}
