using BRITEVEX.SlotoCardsBingo.API.Model;

namespace BRITEVEX.SlotoCardsBingo.Bingo.Common.Model
{
    /// <summary>
    /// One cell of a board: its id on the board, the album card it asks for and whether the player holds it.
    /// </summary>
    public class BingoCell
    {
        public BingoCell(int id, int cardId, int albumId, BingoCardStatus status)
        {
            Id = id;
            CardId = cardId;
            AlbumId = albumId;
            Status = status;
        }

        public int Id { get; }
        public int CardId { get; }
        public int AlbumId { get; }
        public BingoCardStatus Status { get; }
    }
}
