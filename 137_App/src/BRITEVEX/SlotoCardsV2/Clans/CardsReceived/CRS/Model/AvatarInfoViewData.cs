namespace BRITEVEX.SlotoCardsV2.Clans.CardsReceived.CRS.Model
{
    /// <summary>
    /// A clan member who sent cards, as the clan's cards-received popup shows them.
    /// </summary>
    public class AvatarInfoViewData
    {
        public string UserAvatar { get; set; }

        public string UserName { get; set; }
    }
}
