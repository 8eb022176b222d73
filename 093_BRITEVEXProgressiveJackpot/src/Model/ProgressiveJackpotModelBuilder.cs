/*
 * Builds the progress model from a DTO. A DTO that fails validation yields the shared empty model.
 * Otherwise the entries are sorted by index, each is mapped to a jackpot model, and the result is
 * wrapped with the given jackpot id.
 */
using System.Linq;
using BRITEVEX.ProgressiveJackpot.API.Model;
using BRITEVEX.ProgressiveJackpot.Model.Dto;

namespace BRITEVEX.ProgressiveJackpot.Model
{
    public class ProgressiveJackpotModelBuilder : IProgressiveJackpotModelBuilder
    {
        public ProgressiveJackpotProgressModel Build(ProgressiveJackpotProgressDto dto, string jackpotId)
        {
            if (!ProgressiveJackpotDataValidator.ValidateJackpotsProgress(dto))
            {
                return ProgressiveJackpotProgressModel.Empty;
            }

            // OrderBy is stable, so entries with equal indexes keep their response order. For
            // example, indexes 2, 0, 1 become 0, 1, 2.
            var jackpots = dto.jackpots
                .OrderBy((j) => j.index)
                .Select(BuildJackpotModel)
                .ToArray();

            return new ProgressiveJackpotProgressModel(jackpots, jackpotId);
        }

        private ProgressiveJackpotModel BuildJackpotModel(ProgressiveJackpotDto dto)
        {
            return new ProgressiveJackpotModel(dto.index, dto.amount, dto.currentItemsCount, dto.maxItemsCount);
        }
    }
}
