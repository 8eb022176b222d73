/*
 * Builds puzzle game data either from a preview DTO or from the diff in a play DTO.
 */
namespace BRITEVEX.PuzzleCardGame.Game.Minigame.Interactor
{
    using global::BonusGame.Api.Model.Dto.V1;
    using Common.Model;

    public interface IPuzzleMinigameDataBuilder
    {
        PuzzleGameData Build(BonusGameApiPreviewDto dto);

        PuzzleGameData BuildFromDiff(BonusGameApiPlayDto dto);
    }
}
