/*
 * Item kinds, free or paid, plus Undefined. Because Free is first, it is the default value.
 */
namespace BRITEVEX.PuzzleCardGame.Game.Common.Model
{
    public enum PuzzleGameItemKind
    {
        Free,
        Paid,
        Undefined
    }
}
