/*
 * Builder contract for stamp rewards and mini-game models: separate methods cover a received
 * stamp, a created bonus, restoring, preview and full mini-game payloads.
 */
using BRITEVEX.StampCards.Api.Dto;
using BRITEVEX.StampCards.Dto;

namespace BRITEVEX.StampCards.Model.Builder
{
    public interface IStampMiniGameModelBuilder
    {
        StampRewardModel BuildRewardModelForStampReceive(StampCardsRewardPayloadDto dto);
        StampMiniGameModel BuildMiniGame(StampMiniGameDto previewGameDto, StampMiniGameType gameType);
        /// <summary>
        /// BuildMiniGameFull takes an existing mini-game model, which BuildMiniGame can produce,
        /// alongside the payload.
        /// </summary>
        StampRewardModel BuildMiniGameFull(StampCardsRewardPayloadDto dto, StampMiniGameModel currentMiniGameModel);
        StampRewardModel BuildRewardModelForRestoring(StampMiniGameModel gamePreview, string gameId);
        StampRewardModel BuildRewardModelForPreview(StampCardModel cardModel);
        StampRewardModel BuildRewardModelForBonusCreated(StampCardsBonusCreatedPayloadDto dto);
    }
}
