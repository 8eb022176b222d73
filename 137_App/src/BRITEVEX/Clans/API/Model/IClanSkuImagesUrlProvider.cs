// Stand-in written from the program's callers: BRITEVEX.Clans.API.Model.IClanSkuImagesUrlProvider is used here but not held by this program.

namespace BRITEVEX.Clans.API.Model
{
    public partial interface IClanSkuImagesUrlProvider
    {
        global::System.Threading.Tasks.Task<global::System.Collections.Generic.Dictionary<global::SF.Common.Model.SkuId, string>> ProvideUrls();
    }
}
