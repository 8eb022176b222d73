/*
 * Mutable holder for resolved asset names, filled through the setter methods and read through
 * read-only views. Each setter stores the caller's dictionary reference, and each view exposes
 * that same instance. Later changes the caller makes to a dictionary therefore show up to readers.
 * Every dictionary view returns null until its setter has run.
 */
using System.Collections.Generic;

namespace BRITEVEX.ElevatorMiniGame.Common.Storage
{
	internal class ElevatorMiniAssetsStorage : IElevatorMiniAssetsStorage, IElevatorMiniAssetsStorageMutable
	{
		/// <summary>
		/// Before SetEndGame runs, this is the default pair with null key and value.
		/// </summary>
		public KeyValuePair<string, string> EndGame { get; private set; }
		public string Intro { get; private set; }
		public IReadOnlyDictionary<string, string> ThemeBackgrounds => _themeBackgrounds;
		public IReadOnlyDictionary<string, string> SceneBackgrounds => _sceneBackgrounds;

		public IReadOnlyDictionary<string, string> SceneBackgroundsPerConfig => _sceneBackgroundsPerConfig;
		public IReadOnlyDictionary<string, string> PickZoneItemCovers => _pickZoneItemCovers;

		public IReadOnlyDictionary<string, string> PickZoneItemCoversPerConfig => _pickZoneItemCoversPerConfig;

		public IReadOnlyDictionary<string, string> PickZoneRewards => _pickZoneRewards;

		public IReadOnlyDictionary<string, string> InventoryRewards => _inventoryRewards;

		public IReadOnlyDictionary<string, string> TooltipsPerConfig => _tooltips;

		public IReadOnlyDictionary<string, string> Popups => _popups;

		public void SetEndGame(string key, string asset)
		{
			EndGame = new KeyValuePair<string, string>(key, asset);
		}

		public void SetIntro(string asset)
		{
			Intro = asset;
		}

		/// <summary>
		/// Replaces the whole map rather than merging, so a second call drops earlier entries.
		/// </summary>
		public void SetThemeBackgrounds(Dictionary<string, string> themeBackgrounds)
		{
			_themeBackgrounds = themeBackgrounds;
		}

		public void SetSceneBackgrounds(Dictionary<string, string> sceneBackgrounds)
		{
			_sceneBackgrounds = sceneBackgrounds;
		}

		public void SetSceneBackgroundsPerConfig(Dictionary<string, string> sceneBackgrounds)
		{
			_sceneBackgroundsPerConfig = sceneBackgrounds;
		}

		public void SetPickZoneItemCovers(Dictionary<string, string> assets)
		{
			_pickZoneItemCovers = assets;
		}

		public void SetPickZoneItemCoversPerConfig(Dictionary<string, string> assets)
		{
			_pickZoneItemCoversPerConfig = assets;
		}

		public void SetPickZoneRewards(Dictionary<string, string> rewardsAssets)
		{
			_pickZoneRewards = rewardsAssets;
		}

		public void SetInventoryRewards(Dictionary<string, string> rewardsAssets)
		{
			_inventoryRewards = rewardsAssets;
		}

		/// <summary>
		/// Exposed as TooltipsPerConfig, although the field is named _tooltips.
		/// </summary>
		public void SetTooltipsPerConfig(Dictionary<string, string> tooltips)
		{
			_tooltips = tooltips;
		}

		public void SetPopups(Dictionary<string, string> popups)
		{
			_popups = popups;
		}

		/// <summary>
		/// Backing fields stay null until the matching setter runs.
		/// </summary>
		private Dictionary<string, string> _themeBackgrounds;
		private Dictionary<string, string> _sceneBackgrounds;
		private Dictionary<string, string> _sceneBackgroundsPerConfig;
		private Dictionary<string, string> _pickZoneItemCovers;
		private Dictionary<string, string> _pickZoneItemCoversPerConfig;
		private Dictionary<string, string> _pickZoneRewards;
		private Dictionary<string, string> _inventoryRewards;
		private Dictionary<string, string> _tooltips;
		private Dictionary<string, string> _popups;
	}
}
