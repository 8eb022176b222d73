/*
 * Fixes the keyed asset store to Stream values, as SkuAssetsHandler registers them.
 */
using System.IO;

namespace BRITEVEX.SkuHandler.Assets.Storage
{
    public class SkuDynamicAssetsStorage : SkuAssetStorage<Stream>
    {
    }
}
