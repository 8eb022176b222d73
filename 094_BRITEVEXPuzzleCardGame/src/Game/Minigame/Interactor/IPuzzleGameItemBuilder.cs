/*
 * Converts an ItemDto from the bonus game API into a PuzzleGameItem.
 */
namespace BRITEVEX.PuzzleCardGame.Game.Minigame.Interactor
{
    using global::BonusGame.Api.Model.Dto.V1;
    using Common.Model;

    public interface IPuzzleGameItemBuilder
    {
        PuzzleGameItem Build(ItemDto itemDto);
    }
}
