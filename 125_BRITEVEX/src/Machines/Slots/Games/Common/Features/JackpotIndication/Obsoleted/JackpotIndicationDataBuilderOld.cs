/*
 * Computes, for each configured jackpot, a JackpotStatus from the current and previous spin
 * responses. It covers the pool before the spin, the pool after it, the final pool from the
 * feature state, the bet multiplier, and whether the jackpot was won. Multipliers are cached per
 * jackpot: start config fills them, and any spin that carries a multiplier trigger overwrites the
 * cached value. The same DTO object serves as both model and view DTO.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using JsonParser.Extensions;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Games.Common.Features.Abstract;
using BRITEVEX.Machines.Slots.Games.Common.Features.Dto;
using BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent;
using BRITEVEX.GameNRE.Model;

namespace BRITEVEX.Machines.Slots.Games.Common.Features.JackpotIndication.Obsoleted
{
    [Obsolete("use JackpotIndicationDataBuilder instead")]
    public class JackpotIndicationDataBuilderOld : JackpotDataBuilderBase
    {
        private const int FirstCoordinate = 1;

        private readonly int[] _jackpotIds;
        private readonly Dictionary<int, double> _cachedMultipliers;

        public JackpotIndicationDataBuilderOld(int[] jackpotIds, IStartGameConfig startGameConfig = null)
        {
            _jackpotIds = jackpotIds;
            _cachedMultipliers = new Dictionary<int, double>();

            // Without a start config, the cache stays empty until OnInitialize fills it.
            if (startGameConfig != null)
                FillInitialMultipliers(startGameConfig);
        }

        protected override void OnInitialize(IFeatureInitializeDataContext featureInitializeContext)
        {
            FillInitialMultipliers(featureInitializeContext.StartGameConfig);
        }

        public override IFeatureModelDto CustomCalculateModelDto(IResponseFeatureContext featureContext)
        {
            var result = new Dictionary<int, JackpotStatus>();
            var current = featureContext.CurrentResponse;

            foreach (var jackpotId in _jackpotIds)
            {
                var prizePoolUpdateAmount = 0D;
                // Without a previous response, the current response's accumulated pool serves as
                // the starting pool.
                var oldPrizePool = featureContext.PreviousResponse != null
                    ? featureContext.PreviousResponse.Progressive.GetProgressAccumulatedPrizePool(jackpotId)
                    : current.Progressive.GetProgressAccumulatedPrizePool(jackpotId);
                var finalPrizePool = current.GetFeatureState(jackpotId).GetPrizePoolAmount();
                // Looks up a prize pool at coordinate 1; when found, isWin is true and the amount
                // replaces the computed pool.
                var isWin = TryGetPrizePool(current.FeaturesTrigger, jackpotId, FirstCoordinate, ref prizePoolUpdateAmount);
                var multiplier = GetMultiplier(current, jackpotId);
                // With no win, the pool is old plus the SPIN prize-pool values aimed at this
                // jackpot: with an old pool of 1000 and values 5 and 7 it becomes 1012.
                var prizePool = isWin ? prizePoolUpdateAmount : GetPrizePool(jackpotId, oldPrizePool, current.FeaturesTrigger);

                result[jackpotId] = new JackpotStatus(oldPrizePool, prizePool, finalPrizePool, multiplier, isWin);
            }

            return new JackpotIndicationModelDtoOld(result);
        }

        private static double GetPrizePool(int jackpotId, double oldPrizePool, NreFeaturesTrigger[] currentFeaturesTrigger)
        {
            double delta = currentFeaturesTrigger
                .ByTriggerType("SPIN")
                .ByTarget("PROGRESSIVE_FEATURE", jackpotId)
                .GetPrizePoolValues()
                .Sum();

            return oldPrizePool + delta;
        }

        public override IFeatureViewDto CustomCalculateViewDto(IFeatureModelDto featureModelDto) =>
            (JackpotIndicationModelDtoOld) featureModelDto;

        protected virtual double GetMultiplier(SpinResponseEx current, int jackpotId)
        {
            var multiplier = 0D;

            // A multiplier found in this spin's triggers updates the cache, and otherwise the last
            // cached one is reused, so a multiplier persists across spins that omit it.
            if (TryGetMultiplier(current.FeaturesTrigger, jackpotId, FirstCoordinate, ref multiplier))
                _cachedMultipliers[jackpotId] = multiplier;
            else
                multiplier = _cachedMultipliers[jackpotId];

            return multiplier;
        }

        private void FillInitialMultipliers(IStartGameConfig startGameConfig)
        {
            var featureTypeConverter = new FeatureTypeConverter(CommonConstants.FeatureType.TypeMap);

            // Follows the PROGRESSIVE_FEATURE trigger for this jackpot to its linked trigger, then
            // takes the first Spins-type multiplier, or 0 when none is found.
            foreach (var jackpotId in _jackpotIds)
                _cachedMultipliers[jackpotId] =
                    startGameConfig.ConfigTriggers
                        .ByTrigger("PROGRESSIVE_FEATURE", jackpotId)
                        .ByWinType((FeaturesType)(int)CommonConstants.WinType.Progressive)
                        .GetFeatureTriggerWhereWinTypeIsTriggerType(startGameConfig.ConfigTriggers, featureTypeConverter)
                        .ByWinType((FeaturesType)(int)CommonConstants.WinType.Spins)
                        .GetMultiplierValues()
                        .FirstOrDefault();
        }
    }
}
