namespace BRITEVEX.SlotoCards.API.Model
{
    /// <summary>A card pack as the server describes it: its rareness, how many packs and how many cards in all.</summary>
    public class PackageInfoDto
    {
        public int rareness;
        public int count;
        public int totalCount;
    }
}
