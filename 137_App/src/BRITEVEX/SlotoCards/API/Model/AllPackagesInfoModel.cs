namespace BRITEVEX.SlotoCards.API.Model
{
    /// <summary>
    /// The card packs asked for, in the order of the ids asked for. Empty holds none.
    /// </summary>
    public class AllPackagesInfoModel
    {
        public static readonly AllPackagesInfoModel Empty = new AllPackagesInfoModel(new PackageInfoModel[0]);

        public AllPackagesInfoModel(PackageInfoModel[] info)
        {
            Info = info;
        }

        public PackageInfoModel[] Info { get; }

        /// <summary>The same packs, as the trophies read them.</summary>
        public PackageInfoModel[] Packages => Info;
    }
}
