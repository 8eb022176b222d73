using System.Collections.Generic;

namespace BRITEVEX.SlotoCardsBingo.Bingo.Common.Model
{
    /// <summary>
    /// The player's boards as the server gives them (the running one and those before or after it).
    /// </summary>
    public class BingoState
    {
        public BingoState(IReadOnlyList<BingoBoardState> boards)
        {
            Boards = boards;
        }

        public IReadOnlyList<BingoBoardState> Boards { get; }
    }
}
