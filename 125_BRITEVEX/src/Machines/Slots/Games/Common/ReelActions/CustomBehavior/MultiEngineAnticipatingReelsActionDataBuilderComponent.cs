/*
 * Anticipation data builder for a multi-engine slot. It takes its acceleration data from the
 * feature model. Each handled event can refresh a stored features DTO and, from it, the
 * anticipation model. Acceleration info for every stopping reel is then produced by the shared
 * static helper from that model.
 */
using System.Collections.Generic;
using Core.Controllers.Infra.Events;
using BRITEVEX.Machines.Slots.Components.MultiEngine;
using BRITEVEX.Machines.Slots.Games.Common.Anticipation.Data;
using BRITEVEX.Machines.Slots.Games.Common.Commands;
using BRITEVEX.Machines.Slots.Games.Common.Commands.Base;
using BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent;
using BRITEVEX.Machines.Slots.Games.Common.ReelActions.Dto;
using BRITEVEX.Machines.Slots.Games.Common.ReelActions.Dto.StopReel;
using BRITEVEX.Machines.Slots.Games.Common.ReelActions.EventDriven;

namespace BRITEVEX.Machines.Slots.Games.Common.ReelActions.CustomBehavior
{
    internal class MultiEngineAnticipatingReelsActionDataBuilderComponent : MultiEngineReelsActionDataBuilderComponent
    {
        private FeaturesEventDto _featuresEventDto;
        private AnticipationModelDto _modelDto;

        public MultiEngineAnticipatingReelsActionDataBuilderComponent(MultiEngineResponseHolderComponent multiEngineResponseHolderComponent,
            MultiEngineReelEngineComponent multiEngineReelEngineComponent, MultiEngineReelConfigComponent multiEngineReelConfigComponent,
            MultiEngineAnticipatorActivatorComponentBase multiEngineAnticipatorActivatorComponentBase)
            : base(multiEngineResponseHolderComponent, multiEngineReelEngineComponent, multiEngineReelConfigComponent,
                multiEngineAnticipatorActivatorComponentBase) {
        }

        protected override bool HandleEvent(IEvent e)
        {
            // The command receives the DTO held so far together with the event. Its result
            // replaces the stored DTO on every event.
            _featuresEventDto = new GetFeatureDtoFromEventCommand(e, _featuresEventDto).GetCommandResult<FeaturesEventDto>();
            if (_featuresEventDto != null)
            {
                IFeatureBuilderGeneralInfo featureBuilderGeneralInfo = _featuresEventDto.GetFeatureBuilderInfo("AnticipationFeature");
                // The cast throws if the feature model under this key is not an
                // AnticipationModelDto.
                _modelDto = (AnticipationModelDto)featureBuilderGeneralInfo.FeatureModelDto;
            }
            // Every event is still passed on to the base handler.
            return base.HandleEvent(e);
        }

        protected override ReelStopAnimationInfo.AccelerationInfo CreateStopReelAccelerationInfo(IReadOnlyList<ReelStopAnimationInfo> reelStopAnimationInfos, ReelStopAnimationInfo.ReelInfo reelInfo, ReelStopAnimationInfo.TriggerIconInfo triggerIconInfo, ReelStopAnimationInfo.HighlightInfo highlightInfo, ReelsActionsContext context)
        {
            // Only the stored model, the reel info and the context are used. _modelDto is still
            // null if no feature DTO has arrived yet.
            return AnticipatingReelsActionDataBuilderComponent.GetStopReelAccelerationInfo(_modelDto, reelInfo, context);
        }
    }
}
