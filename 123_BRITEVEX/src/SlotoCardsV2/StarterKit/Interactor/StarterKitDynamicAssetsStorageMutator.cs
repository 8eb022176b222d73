/*
 * Stores, under one asset id, the URL of each named asset through the storage's SetAssetUrl,
 * pairing names with URLs by position.
 */
using BRITEVEX.SlotoCardsV2.StarterKit.Storage;

namespace BRITEVEX.SlotoCardsV2.StarterKit.Interactor
{
	internal class StarterKitDynamicAssetsStorageMutator : IStarterKitDynamicAssetsStorageMutator
	{
		private readonly IStarterKitDynamicAssetsStorageMutable _storage;

		public StarterKitDynamicAssetsStorageMutator(IStarterKitDynamicAssetsStorageMutable storage)
		{
			_storage = storage;
		}

		public void UpdateStorage(string assetId, string[] assetNames, string[] assetUrls)
		{
			// The loop counts names only, so assetUrls must be at least as long; extra URLs are
			// ignored.
			for (var i = 0; i < assetNames.Length; i++)
			{
				_storage.SetAssetUrl(assetId, assetNames[i], assetUrls[i]);
			}
		}
	}
}
