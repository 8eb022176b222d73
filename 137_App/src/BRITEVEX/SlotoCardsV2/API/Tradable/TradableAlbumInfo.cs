namespace BRITEVEX.SlotoCardsV2.API.Tradable
{
    /// <summary>
    /// An album with cards the player may give away ("BRITEVEX.SlotoCardsV2"/"GetTradableInfo" answers them): its id,
    /// and with the cards' info its name.
    /// </summary>
    public class TradableAlbumInfo
    {
        public int Id { get; }
        public string Name { get; }

        public TradableAlbumInfo(int id, string name = null)
        {
            Id = id;
            Name = name;
        }
    }
}
