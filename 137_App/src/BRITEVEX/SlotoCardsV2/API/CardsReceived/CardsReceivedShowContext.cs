namespace BRITEVEX.SlotoCardsV2.API.CardsReceived
{
    /// <summary>
    /// What asks to show the received cards now ("ShowCardsReceived"): its source names the flow (e.g. "AlbumOpening"
    /// when the album opens), which decides what the cards-received flow shows first.
    /// </summary>
    public class CardsReceivedShowContext : ICardsReceivedShowContext
    {
        public CardsReceivedShowContext(string source)
        {
            Source = source;
        }

        public string Source { get; set; }
    }
}
