/*
 * Turns a spin response into a GrandSumoRespinFeatureModelDto. It reads the start flag and the
 * respins left from the response's respin data, and uses the base helpers for the random sound
 * flag and the reel indexes. It then reads the respin mode from the response's FEATURE_MODE state
 * under the key named in the configuration. The model is flagged as super multi coin grab when the
 * configured set of modes contains that mode.
 */
using System;
using System.Linq;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.Respins;
using BRITEVEX.Machines.Slots.Games.Common.Features.Dto;
using BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent;

namespace BRITEVEX.Machines.Games.Game520.Slot.CoinGrab
{
    internal class GrandSumoRespinFeatureDataBuilder : CashSlotRespinFeatureDataBuilder
    {
        private readonly ISlotComponents520Configuration _configuration;
        private readonly string _respinMode;

        public GrandSumoRespinFeatureDataBuilder(ISlotComponents520Configuration configuration)
            : base(false)
        {
            _configuration = configuration;
            // The key name is cached once, so changing the configuration later does not affect
            // this builder.
            _respinMode = configuration.RespinMode;
        }

        public override IFeatureModelDto CustomCalculateModelDto(IResponseFeatureContext featureContext)
        {
            var isStart = featureContext.CurrentResponse.Respin.NextSpinWillBeFirstRespin;
            var respinLeft = featureContext.CurrentResponse.Respin.RespinLeft;
            var totalRespin = featureContext.CurrentResponse.Respin.TotalRespinAmount;
            var isPlayRandomSound = IsPlayRandomSound(isStart, respinLeft, totalRespin, featureContext);
            var indexesReelForUpdateCounter = GetIndexesReelForUpdateCounter(featureContext);
            var respinMode = GetRespinMode(featureContext.CurrentResponse);
            // The respins left are passed as the model's respin count, which is the number the
            // counters display.
            return new GrandSumoRespinFeatureModelDto(isStart, respinLeft, isPlayRandomSound, indexesReelForUpdateCounter, respinMode, _configuration.SuperMultiCoinGrabRespin.Contains(respinMode));
        }

        private int GetRespinMode(SpinResponseEx currentResponse)
        {
            // The first FEATURE_MODE state wins, and its value is converted with Convert.ToInt32.
            // With no such state, FirstOrDefault returns 0.
            return currentResponse.FeatureStates
                .Where(fs => fs.FeatureType == "FEATURE_MODE")
                .Select(fs => fs.GetFeatureStateValue(_respinMode, Convert.ToInt32))
                .FirstOrDefault();
        }
    }
}
