/*
 * Stores asset names and URLs under one asset id, passed as two string arrays.
 */
namespace BRITEVEX.SlotoCardsV2.StarterKit.Interactor
{
    internal interface IStarterKitDynamicAssetsStorageMutator
    {
        void UpdateStorage(string assetId, string[] assetNames, string[] assetUrls);
    }
}
