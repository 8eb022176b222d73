/*
 * Builds stamp card models from card DTOs, given whether mini games are enabled.
 */
using BRITEVEX.StampCards.Api.Dto;

namespace BRITEVEX.StampCards.Model.Builder
{
    public interface IStampCardModelBuilder
    {
        StampCardModel[] BuildStampCardModels(StampCardDto[] cardDtos, bool isStampMiniGameEnabled);
    }
}
