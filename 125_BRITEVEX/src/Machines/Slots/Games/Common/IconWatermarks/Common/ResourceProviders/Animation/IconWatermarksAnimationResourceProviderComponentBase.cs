/*
 * Keeps one inner resource provider per watermark key for a single animation provider type, driven
 * by configuration storage events. On Added it creates the inner provider, maps it immediately and
 * awaits its preparation through the subclass; on Updated it prepares the mapped one again; on
 * Removed it moves the provider aside until the component is disposed. Lookups read only the
 * active map. The inner provider applies prepared watermarks only when UpdateWatermarks is called.
 * A failed preparation publishes an event and drops the provider if it is still the mapped one.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using EventBus;
using EventBus.Extensions;
using BRITEVEX.Machines.Slots.Components;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.ChildAssembler;
using BRITEVEX.Machines.Slots.Games.Common.IconWatermarks.Common.Configurations;
using BRITEVEX.Machines.Slots.Games.Common.IconWatermarks.Common.Configurations.Storage;
using BRITEVEX.Machines.Slots.Games.Common.IconWatermarks.Common.ResourceProviders;

namespace BRITEVEX.Machines.Slots.Games.Common.IconWatermarks.Common.ResourceProviders.Animation
{
	public abstract class IconWatermarksAnimationResourceProviderComponentBase<T> : SlotComponentBase, IIconWatermarksAnimationResourceProvider where T : IIconWatermarksInnerResourceProvider
	{
		private readonly IIconWatermarksConfigurationStorage _iconWatermarksConfigurationStorage;
		private readonly IEventBusPublisher _eventBusPublisher;

		/// <summary>
		/// Active providers, one per key. Entries are added before their preparation finishes, so
		/// lookups can reach a provider that is still loading.
		/// </summary>
		private readonly IDictionary<string, T> _watermarkKeyToInnerProviderMap = new Dictionary<string, T>();
		/// <summary>
		/// Removed providers waiting for component disposal, keyed by the watermark key or, for a
		/// repeated removal, by the key plus a GUID.
		/// </summary>
		private readonly IDictionary<string, T> _preparedForDisposeProviders = new Dictionary<string, T>();

		public abstract string Type { get; }

		protected IconWatermarksAnimationResourceProviderComponentBase(IIconWatermarksConfigurationStorage iconWatermarksConfigurationStorage, IEventBusPublisher eventBusPublisher)
		{
			_iconWatermarksConfigurationStorage = iconWatermarksConfigurationStorage;
			_eventBusPublisher = eventBusPublisher;
		}

		public bool HasResources(string watermarkKey)
		{
			if (_watermarkKeyToInnerProviderMap.ContainsKey(watermarkKey))
				return _watermarkKeyToInnerProviderMap[watermarkKey].HasResources;
			
			return false;
		}
		
		/// <summary>
		/// reelId, lineId and iconId are not used; the inner provider is asked only by reel engine
		/// id. A key with no active provider gives null.
		/// </summary>
		public AbstractNode GetWatermarkNode(string watermarkKey, int reelEngineId, int reelId, int lineId, int iconId)
		{
			if (!_watermarkKeyToInnerProviderMap.ContainsKey(watermarkKey))
				return null;
			
			return _watermarkKeyToInnerProviderMap[watermarkKey].GetWatermark(reelEngineId);
		}

		public void UpdateWatermarks(string watermarkKey)
		{
			if (_watermarkKeyToInnerProviderMap.ContainsKey(watermarkKey))
				_watermarkKeyToInnerProviderMap[watermarkKey].UpdateWatermarks();
		}

		protected override void OnInitialize()
		{
			base.OnInitialize();
			
			_iconWatermarksConfigurationStorage.ConfigurationUpdated += OnConfigurationStorageUpdate;
		}
		
		protected override void OnDispose()
		{
			// Providers still in the active map are disposed here as well.
			foreach (T provider in _watermarkKeyToInnerProviderMap.Values)
			{
				provider.Dispose();
			}
			_watermarkKeyToInnerProviderMap.Clear();
			
			// The loop only reads entries and Clear runs after it, so the dictionary is not
			// modified during enumeration.
			foreach (string key in _preparedForDisposeProviders.Keys)
			{
				_preparedForDisposeProviders[key].Dispose();
			}
			_preparedForDisposeProviders.Clear();
			
			_iconWatermarksConfigurationStorage.ConfigurationUpdated -= OnConfigurationStorageUpdate;
			
			base.OnDispose();
		}
		
		/// <summary>
		/// This is an async void event handler, so the storage does not wait for preparation, and
		/// several updates can be awaiting at the same time.
		/// </summary>
		private async void OnConfigurationStorageUpdate(string watermarkKey, ConfigurationUpdateType type, IconWatermarksConfiguration iconWatermarksConfiguration)
		{
			// A configuration naming another animation type returns here, including an Updated
			// that moves a key to another type, so any provider already mapped under that key
			// stays in place.
			if (iconWatermarksConfiguration.AnimationResourceProviderType != Type || DisposeToken.IsCancellationRequested)
				return;
			
			if (type == ConfigurationUpdateType.Removed)
			{
				// Removed for a key that is not in the active map is ignored.
				if (_watermarkKeyToInnerProviderMap.TryGetValue(watermarkKey, out T removedProvider))
				{
					// Every removed provider is kept; a key removed again is stored under a unique key.
					string disposeKey = _preparedForDisposeProviders.ContainsKey(watermarkKey) ? watermarkKey + Guid.NewGuid() : watermarkKey;
					// For example, the first removal of key "a" is stored as "a"; if "a" is added
					// again and removed while the first entry is still held, the second entry's
					// key is "a" followed by a new GUID string.
					_preparedForDisposeProviders.Add(disposeKey, removedProvider);
					_watermarkKeyToInnerProviderMap.Remove(watermarkKey);
				}
			}
			else
			{
				await AddOrUpdateResource(watermarkKey, type, iconWatermarksConfiguration);
			}
		}
		
		private async Task AddOrUpdateResource(string watermarkKey, ConfigurationUpdateType type, IconWatermarksConfiguration iconWatermarksConfiguration)
		{
			switch (type)
			{
				case ConfigurationUpdateType.Added:
					if (!_watermarkKeyToInnerProviderMap.ContainsKey(watermarkKey))
					{
						// The provider is mapped before the await. As a result, a second Added for
						// the same key during loading is ignored, and HasResources already
						// reflects this provider's state.
						var resourceProvider = CreateInnerResourceProvider();
						_watermarkKeyToInnerProviderMap.Add(watermarkKey, resourceProvider);
                        
						await PrepareUpdatedWatermarks(watermarkKey, iconWatermarksConfiguration.WatermarkName, resourceProvider);
					}
					break;
				case ConfigurationUpdateType.Updated:
					// An Updated for a key that is not mapped does nothing, for example a key
					// whose Added failed or was filtered out.
					if (_watermarkKeyToInnerProviderMap.ContainsKey(watermarkKey))
					{
						await PrepareUpdatedWatermarks(watermarkKey, iconWatermarksConfiguration.WatermarkName, _watermarkKeyToInnerProviderMap[watermarkKey]);
					}
					break;
			}
		}
		
		private async Task PrepareUpdatedWatermarks(string watermarkKey, string watermarkName, T resourceProvider)
		{
			var result = await PrepareUpdatedWatermarksInInnerProvider(watermarkKey, watermarkName, resourceProvider);
			
			// The component may have been disposed during the await. If DisposeToken is cancelled,
			// the result is dropped with no event and no map change.
			if (DisposeToken.IsCancellationRequested)
				return;
			
			// On failure the provider is removed from the active map and disposed.
			if (!result)
			{
				_eventBusPublisher.PublishSimple("BRITEVEX.IconWatermarks", "WatermarksResourceDownloadFailed");
				// During the await, a Removed can move this provider aside and a later Added can
				// map a fresh one under the same key. This check stops either case from removing
				// or disposing the wrong entry here.
				if (_watermarkKeyToInnerProviderMap.TryGetValue(watermarkKey, out T mappedProvider) && EqualityComparer<T>.Default.Equals(mappedProvider, resourceProvider))
				{
					_watermarkKeyToInnerProviderMap.Remove(watermarkKey);
					resourceProvider.Dispose();
				}
			}
		}

		/// <summary>
		/// Called for both Added and Updated. It must complete with false when preparation fails so
		/// that the failure branch runs.
		/// </summary>
		protected abstract Task<bool> PrepareUpdatedWatermarksInInnerProvider(string watermarkKey, string watermarkName, T resourceProvider);
		/// <summary>
		/// Called once for each Added of a key that is not yet mapped.
		/// </summary>
		protected abstract T CreateInnerResourceProvider();
	}

}
