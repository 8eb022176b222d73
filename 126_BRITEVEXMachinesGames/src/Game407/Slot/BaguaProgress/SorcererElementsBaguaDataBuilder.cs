/*
 * Turns the server's progressive data for one progressive id into the Bagua collection progress
 * DTO. The model DTO carries a state and a delta, and the view DTO is the same object cast to the
 * view interface. The state is 0 when the response has no progressive feature state. It is the
 * finished progress value when that progressive has just finished, and otherwise the current
 * progress state.
 */
using System.Linq;
using Linq.Extras;
using Monosyne.Scene.Common;
using BRITEVEX.GameNRE.Model;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Games.Common.Features.Abstract;
using BRITEVEX.Machines.Slots.Games.Common.Features.Dto;
using BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent;

namespace BRITEVEX.Machines.Games.Game407.Slot.BaguaProgress
{
    public class SorcererElementsBaguaDataBuilder : FeatureDataBuilderBase
    {
        /// <summary>
        /// Progressive whose state and delta are read; SorcererElementsBaguaFeatureSet passes 0.
        /// </summary>
        protected readonly int ProgressiveId;

        public SorcererElementsBaguaDataBuilder(int progressiveId)
        {
            ProgressiveId = progressiveId;
        }

        public override IFeatureModelDto CustomCalculateModelDto(IResponseFeatureContext featureContext)
        {
            // Stays 0 when no feature state in the response has type PROGRESSIVE_FEATURE.
            var lastProgressFinished = 0;
            if (featureContext.CurrentResponse.FeatureStates.Any(x => x.FeatureType == "PROGRESSIVE_FEATURE"))
            {
                if (featureContext.CurrentResponse.Progressive.IsProgressiveJustFinished(ProgressiveId))
                {
                    // On the spin that finishes a collection, the value comes from the trigger's
                    // finish info instead of the current state. For example, a finish info
                    // progress of 8 gives a state of 8.
                    lastProgressFinished = GetProgressOnFinish(featureContext.CurrentResponse, ProgressiveId);
                }
                    //check if we finished some progress collection, if so we need to show the last MAX progress
                else
                {
                    lastProgressFinished = featureContext.CurrentResponse.Progressive.GetProgressState(ProgressiveId);
                }
            }

            return
                new SorcererElementsBaguaProgressDto(
                    lastProgressFinished,
                    featureContext.CurrentResponse.Progressive.GetProgressDelta(ProgressiveId));
        }

        public override IFeatureViewDto CustomCalculateViewDto(IFeatureModelDto featureModelDto)
        {
            // The model DTO implements both interfaces, so the same instance is returned. A model
            // of any other type would throw InvalidCastException here.
            return (IFeatureViewDto) featureModelDto;
        }

        private int GetProgressOnFinish(SpinResponseEx response, int progressiveId)
        {
            return response.FeaturesTrigger
                .ByTarget("PROGRESSIVE_FEATURE", progressiveId)
                .GetValues<NreProgressFinishedInfo>(FeaturesType.PROGRESSIVE_FINISHED)
                .Select(finishInfo => finishInfo.progress)
                .FirstOrDefault(-1);
        }
    }
}
