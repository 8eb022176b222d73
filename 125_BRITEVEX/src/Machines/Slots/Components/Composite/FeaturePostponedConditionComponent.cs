/*
 * A postponed condition that tracks feature availability from incoming events. It lets
 * state-machine events through only while none of its configured feature sets is available. Among
 * custom events it accepts only ShowPopupInCustomOrderEvent. Feature set ids come from
 * SetFeatureSetIds or the Features entry passed to InitData, and initialization throws if none are
 * set. Every event, whatever its type, refreshes the cached feature DTO before the base handler
 * runs.
 */
using System.Collections.Generic;
using ArtEngine.Core.ArtEngine;
using Core.Controllers.Infra.Events;
using Monosyne.Ext;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Games.Common.Commands;
using BRITEVEX.Machines.Slots.Games.Common.Commands.Base;
using BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent;
using BRITEVEX.Machines.SlotEngine;

namespace BRITEVEX.Machines.Slots.Components.Composite
{
    public class FeaturePostponedConditionComponent : PostponedConditionComponent, IFeatureCore
    {
        private string[] _featureSetIds;
        private FeaturesEventDto _featuresEventDto;

        public void SetFeatureSetIds(params string[] featureSetIds)
        {
            _featureSetIds = featureSetIds;
        }

        protected override void OnInitialize()
        {
            base.OnInitialize();
            if (_featureSetIds.IsNullOrEmpty()) throw new System.InvalidOperationException("'_featureSetIds' can't be null");
        }

        protected override bool HandleEvent(IEvent e)
        {
            // The command receives the event and the previously cached DTO, and its result
            // replaces the cache.
            _featuresEventDto = new GetFeatureDtoFromEventCommand(e, _featuresEventDto).GetCommandResult<FeaturesEventDto>();
            return base.HandleEvent(e);
        }

        public override bool ShouldHandleCustomEvent(IEvent e)
        {
            return e is ShowPopupInCustomOrderEvent;
        }

        public override bool ShouldHandleStateMachineEvent(SpinResponseEx current, SpinResponseEx previous)
        {
            // True only when none of the sets is available; for example, ids [A, B] with B
            // available gives false.
            return !_featuresEventDto.IsAnyFeatureAvailable(_featureSetIds);
        }

        public void InitData(Dictionary<string, object> data)
        {
            // The dictionary indexer throws if the Features key is absent.
            var featureSetIds = data["Features"].GetStringArr();
            SetFeatureSetIds(featureSetIds);
        }
    }
}
