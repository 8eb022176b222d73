/*
 * Wraps a V2 preview DTO for a mini-game start; State is Resume when roundId is above zero and
 * Start when it is zero or negative.
 */
using BonusGame.Api.Model.Dto.V2;
using BRITEVEX.MinigameCore.Dto;

namespace BRITEVEX.BonusGame.ModelV2
{
    public class MiniGameStartV2Model<T> : IMiniGameStartModel where T : BonusGameApiPreviewV2Dto
    {
        public readonly T Dto;

        public MiniGameStartV2Model(T dto)
        {
            Dto = dto;
        }

        public MiniGameStartState State => Dto.roundId> 0
            ? MiniGameStartState.Resume
            : MiniGameStartState.Start;
    }
}
