namespace BRITEVEX.SlotoCardsBingo.Bingo.Board.Context
{
    /// <summary>
    /// How the open board was asked for: whether it closes by itself once its completion has played.
    /// </summary>
    public class BingoBoardContext : IBingoBoardContext
    {
        public BingoBoardContext(bool allowAutoClose)
        {
            AllowAutoClose = allowAutoClose;
        }

        public bool AllowAutoClose { get; set; }
    }
}
