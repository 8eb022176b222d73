// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.FeatureManager.Components.FeatureManagerComponent is used here but not held by this program.
// The slot's feature manager over the features the machine appends as IFeature and those its feature providers give (the
// data-driven machine's art engine component, appended as IFeatureProvider): a spin step's StartFeatureAction runs the
// feature of its id and game field; each spin response the game state machine analyses is handed to every feature.
using System;
using System.Collections.Generic;
using System.Linq;
using Core.Controllers.Infra.Events;
using BRITEVEX.Machines.Slots.Games.Common.FeatureManager.AbstractAction;
using BRITEVEX.Machines.Slots.Games.Common.FeatureManager.Contracts;
using BRITEVEX.SlotEventDispatcher;

namespace BRITEVEX.Machines.Slots.Games.Common.FeatureManager.Components
{
    public partial class FeatureManagerComponent : global::BRITEVEX.Machines.Slots.Components.SlotComponentBase
    {
        private readonly Lazy<IEnumerable<IFeature>> _features;
        private readonly Lazy<IEnumerable<IFeatureProvider>> _providers;

        public FeatureManagerComponent(Lazy<IEnumerable<IFeature>> features, Lazy<IEnumerable<IFeatureProvider>> providers)
        {
            _features = features;
            _providers = providers;
        }

        private IEnumerable<IFeature> Features => _features.Value.Concat(_providers.Value.SelectMany(p => p.GetFeatures()));

        public virtual void AnalyzeResponse(global::BRITEVEX.Machines.Networking.Model.SpinResponseEx currentResponse)
        {
            foreach (var feature in Features)
                feature.OnSpinResponse(currentResponse);
        }

        protected override bool HandleEvent(IEvent e)
        {
            if (SimpleEventWithId.TryGetSimpleEventData<StartFeatureAction>(e, StartFeatureAction.StartFeatureEventId, out var start))
            {
                start.Feature = Features.FirstOrDefault(f => start.Identifier.Equals(f.Identifier));
                start.Feature?.Run(start.ActionName);
            }

            return base.HandleEvent(e);
        }
    }
}
