/*
 * Fixes the keyed asset store to string values, as SkuTextHandler registers them.
 */
namespace BRITEVEX.SkuHandler.Assets.Storage
{
    public class SkuDynamicTextStorage : SkuAssetStorage<string>
    {
    }
}
