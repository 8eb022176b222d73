// Stand-in for the framework's assets locale (BRITEVEX.RemoteResourcesExtensions.Assets.Logic): the locale of the
// localized assets the client loads, as the assets loader sets it; none (empty) means the unlocalized assets.
namespace BRITEVEX.RemoteResourcesExtensions.Assets.Logic
{
    public interface IAssetsLocaleReader
    {
        string AssetsLocale { get; }
    }

    public class AssetsLocaleReader : IAssetsLocaleReader
    {
        public string AssetsLocale { get; set; }
    }
}
