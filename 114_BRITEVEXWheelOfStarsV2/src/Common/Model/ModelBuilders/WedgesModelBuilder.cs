/*
 * Builds wedge models in ascending backend index order. Each wedge gets its position in that order
 * as the view index and keeps its backend index. For example, DTO indices 5, 2, 9 become view
 * indices 0, 1, 2 with backend indices 2, 5, 9. Rewards are built through IRewardModelBuilder.
 */
using BRITEVEX.WheelOfStarsV2.Common.Model;
using System.Linq;
using BRITEVEX.WheelOfStarsV2.Common.Model.Models;
using BRITEVEX.WheelOfStarsV2.Common.Service.Dto;

namespace BRITEVEX.WheelOfStarsV2.Common.Model.ModelBuilders
{
    public class WedgesModelBuilder : IWedgesModelBuilder
    {
        private IRewardModelBuilder _rewardModelBuilder;

        public WedgesModelBuilder(IRewardModelBuilder rewardModelBuilder)
        {
            _rewardModelBuilder = rewardModelBuilder;
        }

        public WedgeModel[] Build(WedgeDto[] wedgeDtos)
        {
            var wedges = new WedgeModel[wedgeDtos.Length];

            var sortedWedges = wedgeDtos.OrderBy(x => x.index).ToArray();

            for (int i = 0; i < wedgeDtos.Length; i++)
            {
                wedges[i] = Build(sortedWedges[i], i);
            }

            return wedges;
        }

        public WedgeModel Build(WedgeDto wedgeDto, int index)
        {
            return new WedgeModel(multiplier: wedgeDto.multiplier, viewIndex: index, backendIndex: wedgeDto.index, _rewardModelBuilder.Build(wedgeDto.rewards));
        }
    }
}
