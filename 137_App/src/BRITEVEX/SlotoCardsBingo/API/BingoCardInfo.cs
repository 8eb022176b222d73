using BRITEVEX.SlotoCardsBingo.API.Model;

namespace BRITEVEX.SlotoCardsBingo.API
{
    /// <summary>
    /// An album card on the running bingo board and whether its cell is collected.
    /// </summary>
    public class BingoCardInfo
    {
        public BingoCardInfo(int cardId, BingoCardStatus status)
        {
            CardId = cardId;
            Status = status;
        }

        public int CardId { get; }
        public BingoCardStatus Status { get; }
    }
}
