/*
 * Asset pack made of an id and its items. Lookups scan AssetsList linearly: GetAssetByName returns
 * the first item whose name matches exactly, or null, and GetAssetNames keeps list order and
 * duplicates.
 */
using System.Linq;

namespace BRITEVEX.DynamicAssets.Model
{
	public class DynamicAssetsPackModel
	{
		public readonly DynamicAssetItemModelBase[] AssetsList;
		public readonly string Id;

		public DynamicAssetsPackModel(string id, DynamicAssetItemModelBase[] assetsList)
		{
			Id = id;
			AssetsList = assetsList;
		}

		public DynamicAssetItemModelBase GetAssetByName(string assetName)
		{
			return AssetsList.FirstOrDefault(model => model.Name == assetName);
		}

		public string[] GetAssetNames()
		{
			return AssetsList.Select(model => model.Name).ToArray();
		}
	}
}
