/*
 * Supplies per-reel stop acceleration for the reel stop animations, using anticipation data.
 * HandleEvent caches the latest feature DTO and its anticipation model before passing the event to
 * the base class. CreateStopReelAccelerationInfo later reads that cached model, so an earlier
 * event must already have supplied an anticipation model before any stop acceleration is built.
 */
using System.Collections.Generic;
using Core.Controllers.Infra.Events;
using BRITEVEX.Machines.Slots.Games.Common.Anticipation.Data;
using BRITEVEX.Machines.Slots.Games.Common.Commands;
using BRITEVEX.Machines.Slots.Games.Common.Commands.Base;
using BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent;
using BRITEVEX.Machines.Slots.Games.Common.ReelActions.Dto;
using BRITEVEX.Machines.Slots.Games.Common.ReelActions.Dto.StopReel;
using BRITEVEX.Machines.Slots.Games.Common.ReelActions.DefaultBehavior;

namespace BRITEVEX.Machines.Games.Game411.Slot.ReelActions
{
    public class SixTigersReelsActionsDataBuilderComponent : ReelsActionDataBuilderComponent
    {
        private FeaturesEventDto _featuresEventDto;
        private AnticipationModelDto _anticipationDto;

        protected override bool HandleEvent(IEvent e)
        {
            // The cached DTO goes to the command together with the event, and the result
            // overwrites the field; the anticipation model is refreshed only when that result is
            // non-null.
            _featuresEventDto = CommandsExtensions.GetCommandResult(new GetFeatureDtoFromEventCommand(e, _featuresEventDto));
            if (_featuresEventDto != null)
            {
                var anticipationBuilderInfo = _featuresEventDto.GetFeatureBuilderInfo(
                    "AnticipationFeature");
                _anticipationDto =
                    (AnticipationModelDto) anticipationBuilderInfo.FeatureModelDto;
            }

            return base.HandleEvent(e);
        }

        protected override ReelStopAnimationInfo.AccelerationInfo CreateStopReelAccelerationInfo(
            IReadOnlyList<ReelStopAnimationInfo> reelStopAnimationInfos,
            ReelStopAnimationInfo.ReelInfo reelInfo, ReelStopAnimationInfo.TriggerIconInfo triggerIconInfo,
            ReelStopAnimationInfo.HighlightInfo highlightInfo, ReelsActionsContext context)
        {
            ReelStopAnimationInfo.AccelerationInfo result = null;
            int reelNumber = reelInfo.ReelNumber;
            // Reel 0 has no previous reel, so it reads its own entry. For example, reel 3 reads
            // event 2 and reel 0 reads event 0; in both cases the state is taken at the current
            // reel's index.
            int accelerationPreviousReelNumber = reelNumber == 0 ? reelNumber : reelNumber - 1;
            var anticipationEvent = _anticipationDto.AnticipationEventsOriginList[0][accelerationPreviousReelNumber];

            int speed = anticipationEvent.States[reelNumber].AnticipationAccelerateTime;
            int additionalTimeInContinuous = anticipationEvent.States[reelNumber].AdditionalTimeInContinuous;
            // An AdditionalTimeInContinuous of -1 gives this reel no acceleration, and the method
            // returns null.
            if (additionalTimeInContinuous != -1)
            {
                // The velocity is vertical only, with the state's Speed on the y axis; the second
                // argument is the state's AnticipationAccelerateTime.
                result = new ReelStopAnimationInfo.AccelerationInfo(new Monosyne.Vector2D(0, anticipationEvent.States[reelNumber].Speed), 
                    speed,
                    additionalTimeInContinuous, context.SoundModel.GetReelAccelerationSound());
            }

            return result;
        }
    }
}
