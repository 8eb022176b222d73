// Generated file - do not change!
namespace BRITEVEX.DynamicAssets.API.Dto
{
    /// <summary>
    /// One named item inside an asset pack; type is kept as a raw int.
    /// </summary>
    public class AssetItemDto
    {
        
        public string name;
        public string data;
        public int type;
    }
}
