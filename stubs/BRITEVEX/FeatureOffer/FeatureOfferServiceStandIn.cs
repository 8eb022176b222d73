// Stand-in for 125's FeatureOfferService while the FeatureOffer unit (its offers and their payment pages) is not in
// the build: a trigger is kept (Triggered) and relayed to the TriggerFired subscribers, as the service relays it; no
// offer is shown and nothing is sold.
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Autofac;
using BRITEVEX.AutofacExtensions;
using BRITEVEX.FeatureOffer.API;

namespace BRITEVEX.FeatureOffer
{
    public class FeatureOfferServiceStandIn : IFeatureOfferService
    {
        private readonly List<FeatureOfferData> _triggered = new List<FeatureOfferData>();

        public event Func<FeatureOfferData, Task> TriggerFired;

        public IReadOnlyList<FeatureOfferData> Triggered
        {
            get { lock (_triggered) return _triggered.ToArray(); }
        }

        public async Task Trigger(FeatureOfferData data, CancellationToken stopToken = default)
        {
            lock (_triggered)
                _triggered.Add(data);
            var handlers = TriggerFired;
            if (handlers == null)
                return;
            foreach (Func<FeatureOfferData, Task> handler in handlers.GetInvocationList())
                await handler(data);
        }
    }

    public class FeatureOfferServiceStandInModule : IModuleBootstrapper
    {
        public void Register(ContainerBuilder builder)
        {
            builder.RegisterType<FeatureOfferServiceStandIn>().AsSelf().As<IFeatureOfferService>().SingleInstance().PreserveExistingDefaults();
        }
    }
}
