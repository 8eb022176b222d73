using System.IO;

namespace BRITEVEX.LevelRushRally.API.DynamicAssets
{
    /// <summary>
    /// Reads a downloaded asset of the rally from its stream.
    /// </summary>
    public interface IAssetInfoFactory
    {
        IAssetInfo Create(string name, Stream stream);
    }
}
