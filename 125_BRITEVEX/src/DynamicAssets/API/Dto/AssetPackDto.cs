// Generated file - do not change!
namespace BRITEVEX.DynamicAssets.API.Dto
{
    /// <summary>
    /// A pack of asset items grouped under one id.
    /// </summary>
    public class AssetPackDto
    {
        
        public string id;
        public AssetItemDto[] data;
    }
}
