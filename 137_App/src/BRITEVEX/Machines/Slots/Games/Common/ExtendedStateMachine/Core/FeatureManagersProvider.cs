// Written from the program's callers (064's slot bootstrapper registers it for the three contracts; the machines' bonus and
// mini-game components set and read its managers): BRITEVEX.Machines.Slots.Games.Common.ExtendedStateMachine.Core
// .FeatureManagersProvider, the machine's feature managers by their key (the bonus games', the mini-games'): each spin response
// and feature message goes to every manager, the availability of a key's features is its manager's (none without one), and
// activating starts the next feature of each manager that has one waiting and none running.
using System.Collections.Generic;
using System.Linq;
using BRITEVEX.GameNRE.Model;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Games.Common.ExtendedStateMachine.Contracts;

namespace BRITEVEX.Machines.Slots.Games.Common.ExtendedStateMachine.Core
{
    public class FeatureManagersProvider : IFeatureManagersUpdater, IFeatureAvailabilityByIdProvider, IManageableFeatureProvider
    {
        private readonly Dictionary<FeatureKey, IManageableFeature> _managers = new Dictionary<FeatureKey, IManageableFeature>();

        public void SetManager(FeatureKey featureId, IManageableFeature manager)
        {
            _managers[featureId] = manager;
        }

        public IManageableFeature GetFeatureById(FeatureKey featureId) =>
            _managers.TryGetValue(featureId, out var manager) ? manager : null;

        public void ActivateFeature()
        {
            foreach (var manager in _managers.Values.ToList())
                if (manager.HasNextFeature && !manager.IsFeatureRunning)
                    manager.Start();
        }

        public void Update(SpinResponseEx spinResponse)
        {
            foreach (var manager in _managers.Values.ToList())
                manager.Update(spinResponse);
        }

        public void UpdateByMessages(IEnumerable<NreFeaturesTrigger> messages)
        {
            var all = messages?.ToList() ?? new List<NreFeaturesTrigger>();
            foreach (var manager in _managers.Values.ToList())
                manager.UpdateByMessages(all);
        }

        public bool HasNextFeature(FeatureKey featureId) => GetFeatureById(featureId)?.HasNextFeature == true;

        public FeatureItem GetNextFeature(FeatureKey featureId) => GetFeatureById(featureId)?.GetNextFeature;

        public bool IsFeatureRunning(FeatureKey featureId) => GetFeatureById(featureId)?.IsFeatureRunning == true;

        public FeatureItem CurrentlyRunningFeature(FeatureKey featureId) => GetFeatureById(featureId)?.CurrentlyRunningFeature;
    }
}
