/*
 * Looks up milestone icon assets by name, passing each request straight to the icon storage; what
 * a missing name yields is decided there.
 */
using BRITEVEX.LevelRushRally.API.DynamicAssets;
using BRITEVEX.LevelRushRally.Common.Storage;

namespace BRITEVEX.LevelRushRally.Common.Interactor
{
	public class LevelRushRallyMilestoneIconsProvider : ILevelRushRallyMilestoneIconsProvider
	{
		private readonly ILevelRushRallyMilestoneIconsStorageMutable _storage;

		public LevelRushRallyMilestoneIconsProvider(ILevelRushRallyMilestoneIconsStorageMutable storage)
		{
			_storage = storage;
		}

		public IAssetInfo GetAsset(string assetName) => _storage.GetAsset(assetName);
	}
}
