namespace BRITEVEX.PuzzleCardGame.Game.Common.Model
{
    /// <summary>
    /// A cell of the board: its id and what the server tells of it (picked or not, the feature it shows, how it was picked).
    /// </summary>
    public class PuzzleGameItem
    {
        public PuzzleGameItem(int id, PuzzleGameItemInfo info)
        {
            Id = id;
            Info = info;
        }

        public int Id { get; }
        public PuzzleGameItemInfo Info { get; }
    }
}
