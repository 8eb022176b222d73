/*
 * Builds the model DTO for the game mania progressive feature from the current and previous spin
 * responses, and hands the same object back as the view DTO. The progress value is read from the
 * current response's progressive feature state. It is then forced to 5 when a remote bonus game
 * names either super game mania wheel. The progressive-feature flags for both responses are
 * carried alongside it.
 */
using BRITEVEX.Machines.Games.Game489.FeatureEvent;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Games.Common.Features.Abstract;
using BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent;
using BRITEVEX.Machines.Slots.Games.Common.Features.Dto;
using BRITEVEX.PackageExtensions.Extensions;
using System;
using System.Linq;

namespace BRITEVEX.Machines.Games.Game489.GameMania.FeatureSet
{
    public class SmokinRapidGameManiaDataBuilder : FeatureDataBuilderBase
    {
        public override IFeatureModelDto CustomCalculateModelDto(IResponseFeatureContext featureContext)
        {
            var progressive = GetProgressiveFeatureProgressValue(featureContext.CurrentResponse);

            // Only the first remote bonus game state is checked; with none, an empty string is
            // passed instead.
            var chained_by_super_gm = GameManiaHelper.IsExternalGameSuperGameMania(featureContext.CurrentResponse.FeatureStates
                .Where(fs => fs.FeatureType == Constants.FeatureTypes.REMOTE_BONUS_GAME)
                .Select(fs => fs.GetFeatureStateValue(Constants.FeatureStateKeys.EXTERNAL_GAME_TYPE, Convert.ToString))
                .DefaultIfEmpty(string.Empty).First());

            if (chained_by_super_gm)
            {
                progressive = 5;
            }

            var hasProgressiveFeature = GameManiaHelper.HasProgressiveFeature(featureContext.CurrentResponse);

            // PreviousResponse may be null here, and the helper then reports false.
            var hasProgressiveFeature_old = GameManiaHelper.HasProgressiveFeature(featureContext.PreviousResponse);

            return new SmokinRapidGameManiaModelDto(progressive, hasProgressiveFeature, hasProgressiveFeature_old);
        }

        public override IFeatureViewDto CustomCalculateViewDto(IFeatureModelDto featureModelDto)
        {
            // No conversion happens: the model object itself is the view DTO, and a model of any
            // other type throws InvalidCastException.
            return (SmokinRapidGameManiaModelDto)featureModelDto;
        }

        private int GetProgressiveFeatureProgressValue(SpinResponseEx resp)
        {
            // Reads PROGRESS from the first progressive feature state via Convert.ToInt32, giving
            // 0 when the response has no such state.
            return resp.FeatureStates
                .Where(fs => fs.FeatureType == Constants.FeatureTypes.PROGRESSIVE_FEATURE)
                .Select(fs => fs.GetFeatureStateValue(Constants.FeatureStateKeys.PROGRESS, Convert.ToInt32))
                .DefaultIfEmpty(0).First();
        }
    }
}
