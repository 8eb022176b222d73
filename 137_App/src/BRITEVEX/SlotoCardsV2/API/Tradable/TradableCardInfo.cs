namespace BRITEVEX.SlotoCardsV2.API.Tradable
{
    /// <summary>
    /// A card of a tradable album: its id and how many of it the player holds (one is kept, the rest may be given).
    /// </summary>
    public class TradableCardInfo
    {
        public int Id { get; }
        public int Count { get; }

        public TradableCardInfo(int id, int count)
        {
            Id = id;
            Count = count;
        }
    }
}
