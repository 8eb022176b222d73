// Written from the program's callers (the feature managers the machines' bonus components set): the queue of a feature manager
// (IManageableFeature): features added wait in order; Start runs the next, Finish ends the one running, Skip drops the next,
// Reset clears all. What a spin response or feature message adds is the manager's own (FeaturesFrom).
using System.Collections.Generic;
using System.Linq;
using BRITEVEX.GameNRE.Model;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Games.Common.ExtendedStateMachine.Contracts;
using BRITEVEX.Machines.Slots.Games.Common.ExtendedStateMachine.Core;

namespace BRITEVEX.Machines.Slots.Games.Common.AnimationPlayer
{
    public abstract class FeatureManagerBase : IManageableFeature
    {
        private readonly Queue<FeatureItem> _waiting = new Queue<FeatureItem>();

        public bool HasNextFeature => _waiting.Count > 0;

        public FeatureItem GetNextFeature => _waiting.Count > 0 ? _waiting.Peek() : null;

        public FeatureItem GetLastFeature => _waiting.Count > 0 ? _waiting.Last() : null;

        public bool IsFeatureRunning => CurrentlyRunningFeature != null;

        public FeatureItem CurrentlyRunningFeature { get; private set; }

        public void AddFeature(int id, string trigger, int triggerId)
        {
            _waiting.Enqueue(new FeatureItem(id));
        }

        public void Start()
        {
            if (_waiting.Count > 0 && CurrentlyRunningFeature == null)
                CurrentlyRunningFeature = _waiting.Dequeue();
        }

        public void Finish()
        {
            CurrentlyRunningFeature = null;
        }

        public void Skip()
        {
            if (_waiting.Count > 0)
                _waiting.Dequeue();
        }

        public void Reset()
        {
            _waiting.Clear();
            CurrentlyRunningFeature = null;
        }

        public void Update(SpinResponseEx spinResponse)
        {
            UpdateByMessages(spinResponse?.FeaturesTrigger ?? Enumerable.Empty<NreFeaturesTrigger>());
        }

        public void UpdateByMessages(IEnumerable<NreFeaturesTrigger> messages)
        {
            foreach (var trigger in FeaturesFrom(messages ?? Enumerable.Empty<NreFeaturesTrigger>()))
                foreach (var id in (trigger.Values ?? new object[0]).OfType<int>())
                    AddFeature(id, trigger.TriggerType, trigger.TriggerId);
        }

        /// <summary>The triggers that bring this manager's features.</summary>
        protected abstract IEnumerable<NreFeaturesTrigger> FeaturesFrom(IEnumerable<NreFeaturesTrigger> messages);
    }
}
