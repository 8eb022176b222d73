// The program's own machine feature common code (BRITEVEX.FeatureMachineCommon), written from its callers (125/TrophyMachine).
using BRITEVEX.FeatureMachineCommon.Common.Service.Dto;
using BRITEVEX.FeatureMachineCommon.Common.Model.Models;

namespace BRITEVEX.FeatureMachineCommon.Common.Model.ModelBuilders
{
    public class ReelResultModelBuilder : IReelResultModelBuilder
    {
        public ReelResultModel Build(ReelResultDto dto, int reelIndex) => new ReelResultModel(reelIndex, dto.stopPosition, dto.iconId);
    }
}
