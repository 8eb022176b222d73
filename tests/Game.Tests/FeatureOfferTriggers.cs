using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using BRITEVEX.FeatureOffer.API;

namespace Game.Tests
{
    /// <summary>The offers the program's feature offer service is triggered with, from now on.</summary>
    public sealed class FeatureOfferTriggers
    {
        private readonly IFeatureOfferService _service;
        private readonly List<FeatureOfferData> _triggered = new List<FeatureOfferData>();

        public FeatureOfferTriggers(IFeatureOfferService service)
        {
            _service = service;
            _service.TriggerFired += data =>
            {
                lock (_triggered)
                    _triggered.Add(data);
                return Task.CompletedTask;
            };
        }

        public IReadOnlyList<FeatureOfferData> Triggered
        {
            get { lock (_triggered) return _triggered.ToArray(); }
        }

        /// <summary>A handler of the triggers, as the offer's own popup handles them (the player buys, ...).</summary>
        public event Func<FeatureOfferData, Task> TriggerFired
        {
            add => _service.TriggerFired += value;
            remove => _service.TriggerFired -= value;
        }
    }
}
