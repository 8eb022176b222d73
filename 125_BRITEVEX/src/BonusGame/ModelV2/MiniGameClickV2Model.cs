/*
 * Pairs the preview and play DTOs of one V2 mini-game click; State is Last when the play DTO
 * reports gameOver and ClickThrough otherwise.
 */
using BonusGame.Api.Model.Dto.V2;
using BRITEVEX.MinigameCore.Dto;

namespace BRITEVEX.BonusGame.ModelV2
{
    public class MiniGameClickV2Model<TPreviewDto, TPlayDto> : IMiniGameClickModel 
        where TPreviewDto : BonusGameApiPreviewV2Dto 
        where TPlayDto : BonusGameApiPlayV2Dto
    {
        public readonly TPlayDto PlayDto;
        public readonly TPreviewDto PreviewDto;

        public MiniGameClickV2Model(TPreviewDto previewDto, TPlayDto playDto)
        {
            PreviewDto = previewDto;
            PlayDto = playDto;
        }

        public MiniGameClickState State => PlayDto.gameOver ? MiniGameClickState.Last : MiniGameClickState.ClickThrough;
    }
}
