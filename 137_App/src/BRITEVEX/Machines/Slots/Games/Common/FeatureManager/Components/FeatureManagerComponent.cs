// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.FeatureManager.Components.FeatureManagerComponent is used here but not held by this program.
// The slot's feature manager over the features the machine appends as IFeature: a spin step's StartFeatureAction runs the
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

        public FeatureManagerComponent(Lazy<IEnumerable<IFeature>> features)
        {
            _features = features;
        }

        public virtual void AnalyzeResponse(global::BRITEVEX.Machines.Networking.Model.SpinResponseEx currentResponse)
        {
            foreach (var feature in _features.Value)
                feature.OnSpinResponse(currentResponse);
        }

        protected override bool HandleEvent(IEvent e)
        {
            if (SimpleEventWithId.TryGetSimpleEventData<StartFeatureAction>(e, StartFeatureAction.StartFeatureEventId, out var start))
            {
                start.Feature = _features.Value.FirstOrDefault(f => start.Identifier.Equals(f.Identifier));
                start.Feature?.Run(start.ActionName);
            }

            return base.HandleEvent(e);
        }
    }
}
