/*
 * Turns a spin-info DTO into a model with at most one bet package per jackpot tier. An invalid
 * DTO, or one with no package for any tier, yields the shared Empty model. For each tier key, the
 * package with the lowest minBet whose subSkuId contains the key (ignoring case) is chosen. Its
 * tier is parsed again from the subSkuId, and the models are returned in ascending MinBet order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BRITEVEX.SagaJackpot.Enum;
using BRITEVEX.SagaJackpot.Model;
using BRITEVEX.SagaJackpot.Model.Dto;
using XLog;

namespace BRITEVEX.SagaJackpot.Builder
{
    public class SagaJackpotModelBuilder : ISagaJackpotModelBuilder
    {
        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(SagaJackpotModelBuilder));

        private readonly Validator.ISagaJackpotDataValidator _validator;

        /// <summary>
        /// The lowercase keys serve both for substring matching in Build and for exact lookup in
        /// GetJackpotTypeFromSubSkuId.
        /// </summary>
        private readonly Dictionary<string, SagaJackpotMiniGameType> _sagaJackpotTypes = new Dictionary<string, SagaJackpotMiniGameType>
        {
            {"minor", SagaJackpotMiniGameType.Minor},
            {"major", SagaJackpotMiniGameType.Major},
            {"grand", SagaJackpotMiniGameType.Grand},
        };

        public SagaJackpotModelBuilder(Validator.ISagaJackpotDataValidator validator)
        {
            _validator = validator;
        }


        public SagaJackpotsFullSpinInfoModel Build(SagaJackpotsFullSpinInfoDto dto)
        {
            if (!_validator.Validate(dto))
            {
                return SagaJackpotsFullSpinInfoModel.Empty;
            }

            var models = new List<SagaJackpotSpinInfoModel>();

            // This overwrites the DTO's own array. Sorting first makes FirstOrDefault pick the
            // cheapest matching package: with "grand" packages at minBet 500 and 200, the one at
            // 200 is kept.
            dto.packagesForBet = dto.packagesForBet.OrderBy(p => p.minBet).ToArray();
            foreach (KeyValuePair<string, SagaJackpotMiniGameType> jackpotType in _sagaJackpotTypes)
            {
                // This is a substring match on the whole id, so any subSkuId containing "major"
                // anywhere qualifies for that tier.
                SagaJackpotSpinInfoDto spinInfoDto = dto.packagesForBet.FirstOrDefault(p => !string.IsNullOrEmpty(p.subSkuId) && p.subSkuId.IndexOf(jackpotType.Key, StringComparison.OrdinalIgnoreCase) >= 0);
                if (spinInfoDto == null)
                {
                    Log.Warn($"There no BetRanges data for JackpotType = {jackpotType}");
                    continue;
                }

                models.Add(new SagaJackpotSpinInfoModel(spinInfoDto.minBet, spinInfoDto.subSkuId, GetJackpotTypeFromSubSkuId(spinInfoDto.subSkuId)));
            }

            // Reached when every tier was skipped in the loop above.
            if (models.Count == 0)
            {
                return SagaJackpotsFullSpinInfoModel.Empty;
            }

            return new SagaJackpotsFullSpinInfoModel(models.OrderBy(m => m.MinBet).ToArray());
        }

        /// <summary>
        /// Takes the second dash-separated segment in lowercase. "x-Grand-1" gives Grand, while "x"
        /// (no dash) or "x-mega" falls back to Minor. The result can therefore differ from the tier
        /// key that selected the package.
        /// </summary>
        private SagaJackpotMiniGameType GetJackpotTypeFromSubSkuId(string subSkuId)
        {
            var type = SagaJackpotMiniGameType.Minor;
            string[] elements = subSkuId.Split('-');
            if (elements.Length > 1)
            {
                string jackpotType = elements[1].ToLower();
                if (_sagaJackpotTypes.ContainsKey(jackpotType))
                {
                    type = _sagaJackpotTypes[jackpotType];
                }
            }

            return type;
        }
    }
}
