namespace BRITEVEX.SlotoCards.API.Model
{
    /// <summary>
    /// A card pack as the cards feature describes it: its id, its rareness, how many cards it holds and their kinds. Empty is the
    /// one instance of no pack.
    /// </summary>
    public class PackageInfoModel
    {
        public static readonly PackageInfoModel Empty = new PackageInfoModel(string.Empty, 0, 0);

        public PackageInfoModel(string packageId, int rareness, int count, CardTypeModel[] cardTypes = null)
        {
            PackageId = packageId;
            Rareness = rareness;
            Count = count;
            CardTypes = cardTypes ?? new CardTypeModel[0];
        }

        public string PackageId { get; }

        public int Rareness { get; }

        public int Count { get; }

        /// <summary>The kinds of card the pack holds.</summary>
        public CardTypeModel[] CardTypes { get; }

        /// <summary>How many of the pack the player holds (Count).</summary>
        public int TotalCount => Count;
    }
}
