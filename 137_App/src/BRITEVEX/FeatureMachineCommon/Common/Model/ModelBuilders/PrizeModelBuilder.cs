// The program's own machine feature common code (BRITEVEX.FeatureMachineCommon), written from its callers (125/TrophyMachine).
using SF.Common.Model;
using BRITEVEX.FeatureMachineCommon.Common.Service.Dto;
using BRITEVEX.FeatureMachineCommon.Common.Model.Models;

namespace BRITEVEX.FeatureMachineCommon.Common.Model.ModelBuilders
{
    public class PrizeModelBuilder : IPrizeModelBuilder
    {
        public PrizeModel Build(PrizeDto dto) =>
            new PrizeModel(dto.image, dto.winLineId, dto.amount, (SkuId)dto.skuId, dto.quantity, dto.multiplier);
    }
}
