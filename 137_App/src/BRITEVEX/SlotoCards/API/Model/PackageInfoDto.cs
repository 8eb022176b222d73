namespace BRITEVEX.SlotoCards.API.Model
{
    /// <summary>
    /// A card pack: its id, its rareness, how many cards it gives, and the cards by type.
    /// </summary>
    public class PackageInfoDto
    {
        public long packageId;
        public int rareness;
        public int count;
        public int totalCount;
        public CardTypeDto[] cardTypes;
    }
}
