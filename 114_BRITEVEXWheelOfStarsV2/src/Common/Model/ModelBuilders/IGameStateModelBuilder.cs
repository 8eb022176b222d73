/*
 * Builds the game state model from a preview transfer object.
 */
using BRITEVEX.WheelOfStarsV2.Common.Model.Models;
using BRITEVEX.WheelOfStarsV2.Common.Service.Dto;

namespace BRITEVEX.WheelOfStarsV2.Common.Model.ModelBuilders
{
    internal interface IGameStateModelBuilder
    {
        GameStateModel Build(PreviewDto dto);
    }
}
