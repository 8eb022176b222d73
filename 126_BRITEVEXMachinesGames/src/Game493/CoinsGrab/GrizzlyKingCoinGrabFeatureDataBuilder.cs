/*
 * Builds this game's coin-grab feature model. The base delayed-personal-jackpot builder computes
 * the model first, and every value is then copied into a
 * GrizzlyKingDelayPersonalJackpotsCoinsGrabFeatureDto with one added super-coin-grab flag read
 * from the current spin response. The coin-grab action source casts its current view dto to that
 * type, so the two classes have to be used in the same feature set.
 */
namespace BRITEVEX.Machines.Games.Game493.CoinsGrab
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Machines.Networking.Model;
    using Machines.Slots.Components.PersonalJackpots;
    using Machines.Slots.Games.Common.CashSlotComponents.CoinsGrabFeature.DelayPersonalJackpots;
    using Slots.Games.Common.Features.Dto;
    using Slots.Games.Common.Features.FeatureEvent;

    public class GrizzlyKingCoinGrabFeatureDataBuilder : DelayPersonalJackpotsCoinsGrabDataBuilder
    {
        public GrizzlyKingCoinGrabFeatureDataBuilder(
            Dictionary<int, int> iconIndexesJackpots,
            Dictionary<int, PersonalJackpotKeysDto> config) : base(iconIndexesJackpots, config)
        {
        }

        public override IFeatureModelDto CustomCalculateModelDto(IResponseFeatureContext featureContext)
        {
            // The cast assumes the base builder returns a
            // DelayPersonalJackpotsCoinsGrabFeatureDto; any other type throws
            // InvalidCastException.
            var dto = (DelayPersonalJackpotsCoinsGrabFeatureDto)base.CustomCalculateModelDto(featureContext);
            
            var isSuperCoinGrab = IsSuperCoinGrab(featureContext.CurrentResponse);
            
            return new GrizzlyKingDelayPersonalJackpotsCoinsGrabFeatureDto(
                dto.WinAmount,
                dto.AnimationIcons,
                dto.PositionWins,
                dto.GrandJackpotWinAmount,
                dto.IsRespinFeatureFinish,
                dto.IsCashLink,
                dto.DelayedJackpotWinAmount,
                dto.PersonalJackpotInfos,
                isSuperCoinGrab);
        }

        /// <summary>
        /// True only when the first FEATURE_MODE feature state has an SCGLayoutId above zero. With
        /// no such state, FirstOrDefault yields 0 and the result is false; for example, SCGLayoutId
        /// 2 gives true and 0 gives false.
        /// </summary>
        private bool IsSuperCoinGrab(SpinResponseEx response)
        {
            return
                response.FeatureStates
                    .Where(fs => fs.FeatureType == "FEATURE_MODE")
                    .Select(fs => fs.GetFeatureStateValue<int>("SCGLayoutId", Convert.ToInt32))
                    .FirstOrDefault() > 0;
        }
    }
}
