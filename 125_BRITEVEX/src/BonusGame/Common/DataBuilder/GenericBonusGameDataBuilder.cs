/*
 * Builds the start and click models directly from the V2 server responses without transforming
 * them. The start model wraps the preview response. Each click model pairs the play response with
 * the preview taken from the start model, so BuildStartDto's result must be passed to every
 * BuildClickDto call.
 */
using BRITEVEX.BonusGame.ModelV2;
using BRITEVEX.MinigameCore.Contracts;

namespace BRITEVEX.BonusGame.Common.DataBuilder
{
    public class GenericBonusGameDataBuilder<TApiPreviewDto, TApiPlayDto> : IMinigameDataBuilder<TApiPreviewDto, TApiPlayDto, MiniGameStartV2Model<TApiPreviewDto>, MiniGameClickV2Model<TApiPreviewDto, TApiPlayDto>>
        where TApiPreviewDto : global::BonusGame.Api.Model.Dto.V2.BonusGameApiPreviewV2Dto
        where TApiPlayDto : global::BonusGame.Api.Model.Dto.V2.BonusGameApiPlayV2Dto
    {
        public MiniGameStartV2Model<TApiPreviewDto> BuildStartDto(TApiPreviewDto response)
        {
            return new MiniGameStartV2Model<TApiPreviewDto>(response);
        }

        public MiniGameClickV2Model<TApiPreviewDto, TApiPlayDto> BuildClickDto(TApiPlayDto response, MiniGameStartV2Model<TApiPreviewDto> startV2Dto)
        {
            return new MiniGameClickV2Model<TApiPreviewDto, TApiPlayDto>(startV2Dto.Dto, response);
        }
    }
}
