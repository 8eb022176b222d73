/*
 * Maps each watermark key to the resource provider type its configuration names, and hands lookups
 * for that key to the registered provider of that type. The constructor indexes the injected
 * providers by their Type, and configuration storage events then keep the key-to-type map current.
 * The subclass decides which configuration field holds the type. A configuration that names a type
 * with no registered provider is logged and announced on the event bus instead of being recorded.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using EventBus;
using EventBus.Extensions;
using Monosyne.Scene.V3;
using BRITEVEX.Machines.Slots.Components;
using BRITEVEX.Machines.Slots.Games.Common.IconWatermarks.Common.Configurations;
using BRITEVEX.Machines.Slots.Games.Common.IconWatermarks.Common.Configurations.Storage;
using XLog;

namespace BRITEVEX.Machines.Slots.Games.Common.IconWatermarks.Common.ResourceProviders
{
	public abstract class IconWatermarksResourceProvidersFacadeComponentBase<T> : SlotComponentBase where T : IIconWatermarksResourceProvider
	{
		private readonly Logger _log = LogManager.Default.GetLogger("IconWatermarks|IconWatermarksResourceProvidersFacadeComponentBase");
		
		private readonly IIconWatermarksConfigurationStorage _iconWatermarksConfigurationStorage;
		private readonly IEventBusPublisher _eventBusPublisher;
		/// <summary>
		/// Registered Type values in injection order, used to validate configured types.
		/// </summary>
		private readonly string[] _existentResourceProviderTypes;
		/// <summary>
		/// Keyed by provider Type and built once, in the constructor.
		/// </summary>
		protected readonly IDictionary<string, T> ResourceProviderTypeToInstanceMap;
		
		/// <summary>
		/// Holds only keys whose configured type passed validation, so every value here is a key of
		/// ResourceProviderTypeToInstanceMap.
		/// </summary>
		protected readonly IDictionary<string, string> WatermarkKeyToResourceProviderTypeMap = new Dictionary<string, string>();
		
		protected IconWatermarksResourceProvidersFacadeComponentBase(IIconWatermarksConfigurationStorage iconWatermarksConfigurationStorage, IEnumerable<T> resourceProviders, IEventBusPublisher eventBusPublisher)
		{
			// Materialized once so that both collections below see the same providers in the same
			// order, even if the enumerable is lazy.
			var enabledResourceProviders = resourceProviders.ToList();
			_existentResourceProviderTypes = CollectExistentResourceProviderTypes(enabledResourceProviders);
			ResourceProviderTypeToInstanceMap = CollectResourceProviderTypeToInstanceMap(enabledResourceProviders);
			
			_iconWatermarksConfigurationStorage = iconWatermarksConfigurationStorage;
			_eventBusPublisher = eventBusPublisher;
		}

		public AbstractNode GetResource(string watermarkKey, int reelEngineId, int reelId, int lineId, int iconId)
		{
			if (!WatermarkKeyToResourceProviderTypeMap.ContainsKey(watermarkKey))
				return null;
			
			string resourceProviderType = WatermarkKeyToResourceProviderTypeMap[watermarkKey];
			// A mapped key can still give null when the chosen provider holds no inner provider
			// for it, for example after a failed load.
			AbstractNode watermarkNode = ResourceProviderTypeToInstanceMap[resourceProviderType].GetWatermarkNode(watermarkKey, reelEngineId, reelId, lineId, iconId);
			return watermarkNode;
		}
		
		protected override void OnInitialize()
		{
			_iconWatermarksConfigurationStorage.ConfigurationUpdated += OnConfigurationStorageUpdate;
			
			base.OnInitialize();
		}

		protected override void OnDispose()
		{
			_iconWatermarksConfigurationStorage.ConfigurationUpdated -= OnConfigurationStorageUpdate;

			base.OnDispose();
		}
		
		private void OnConfigurationStorageUpdate(string watermarkKey, ConfigurationUpdateType type, IconWatermarksConfiguration iconWatermarksConfiguration)
		{
			// Removal is handled before validation, so it works whatever type the removed
			// configuration names.
			if (type == ConfigurationUpdateType.Removed)
			{
				if (WatermarkKeyToResourceProviderTypeMap.ContainsKey(watermarkKey))
					WatermarkKeyToResourceProviderTypeMap.Remove(watermarkKey);
				
				return;
			}
			
			string resourceProviderType = GetResourceProviderType(iconWatermarksConfiguration);
			
			// An Updated with an unregistered type also takes this branch, and the key keeps its
			// earlier type in the map.
			if (Array.IndexOf(_existentResourceProviderTypes, resourceProviderType) == -1)
			{
				var errorMessage = $"IconWatermarks configuration for key '{watermarkKey}' and watermark name '{iconWatermarksConfiguration.WatermarkName}' Watermarks configuration has wrong ResourceProviderType '{resourceProviderType}'";
				_log.Error(errorMessage);
				
				_eventBusPublisher.Publish("BRITEVEX.IconWatermarks", "InvalidConfiguration", watermarkKey);
			}
			else
			{
				AddOrUpdateConfiguration(watermarkKey, type, iconWatermarksConfiguration);
			}
		}
		
		/// <summary>
		/// Only Added and Updated reach this method. Added never overwrites an existing key, and
		/// Updated never inserts a missing one.
		/// </summary>
		private void AddOrUpdateConfiguration(string watermarkKey, ConfigurationUpdateType type, IconWatermarksConfiguration iconWatermarksConfiguration)
		{
			string resourceProviderType = GetResourceProviderType(iconWatermarksConfiguration);
			
			switch (type)
			{
				case ConfigurationUpdateType.Added:
					if (!WatermarkKeyToResourceProviderTypeMap.ContainsKey(watermarkKey))
					{
						WatermarkKeyToResourceProviderTypeMap.Add(watermarkKey, resourceProviderType);
					}
					break;
				case ConfigurationUpdateType.Updated:
					if (WatermarkKeyToResourceProviderTypeMap.ContainsKey(watermarkKey))
					{
						WatermarkKeyToResourceProviderTypeMap[watermarkKey] = resourceProviderType;
					}
					break;
			}
		}
		
		/// <summary>
		/// Selects the configuration field that names the provider type: the animation facade reads
		/// AnimationResourceProviderType and the static facade reads StaticResourceProviderType.
		/// </summary>
		protected abstract string GetResourceProviderType(IconWatermarksConfiguration iconWatermarksConfiguration);
		
		private string[] CollectExistentResourceProviderTypes(IReadOnlyList<T> resourceProviders)
		{
			var existentResourceProviderTypes = new string[resourceProviders.Count];
			
			for (int i = 0; i < resourceProviders.Count; i++)
			{
				T resourceProvider = resourceProviders[i];
				existentResourceProviderTypes[i] = resourceProvider.Type;
			}
			
			return existentResourceProviderTypes;
		}
		
		private IDictionary<string, T> CollectResourceProviderTypeToInstanceMap(IReadOnlyList<T> resourceProviders)
		{
			var resourceProvidersMap = new Dictionary<string, T>(resourceProviders.Count);
			
			foreach (var resourceProvider in resourceProviders)
			{
				// If two providers share the same Type, Dictionary.Add throws an ArgumentException
				// and construction fails.
				resourceProvidersMap.Add(resourceProvider.Type, resourceProvider);
			}
			
			return resourceProvidersMap;
		}
	}

}
