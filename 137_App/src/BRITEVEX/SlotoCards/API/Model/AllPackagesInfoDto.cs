namespace BRITEVEX.SlotoCards.API.Model
{
    /// <summary>
    /// The cards feature's answer to "GetCollectiblesPackagesInfo": the packs asked for. Empty holds none.
    /// </summary>
    public class AllPackagesInfoDto
    {
        public static readonly AllPackagesInfoDto Empty = new AllPackagesInfoDto { info = new PackageInfoDto[0] };

        public PackageInfoDto[] info;
    }
}
