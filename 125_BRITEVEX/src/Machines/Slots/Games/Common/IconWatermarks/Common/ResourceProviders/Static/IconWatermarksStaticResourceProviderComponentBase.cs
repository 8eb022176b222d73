/*
 * Keeps one inner resource provider per watermark key for a single static provider type, driven by
 * configuration storage events. Added creates the inner provider and maps it before awaiting the
 * subclass's preparation, after which the provider applies the prepared watermarks at once.
 * Updated repeats the preparation for the mapped provider. Removed disposes the provider
 * immediately instead of holding it until component disposal. A failed preparation publishes an
 * event and drops the provider if it is still mapped.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using EventBus;
using EventBus.Extensions;
using Monosyne.Scene.V3;
using BRITEVEX.Machines.Slots.Components;
using BRITEVEX.Machines.Slots.Games.Common.IconWatermarks.Common.Configurations;
using BRITEVEX.Machines.Slots.Games.Common.IconWatermarks.Common.Configurations.Storage;

namespace BRITEVEX.Machines.Slots.Games.Common.IconWatermarks.Common.ResourceProviders.Static
{
	public abstract class IconWatermarksStaticResourceProviderComponentBase<T> : SlotComponentBase, IIconWatermarksStaticResourceProvider where T : IIconWatermarksInnerResourceProvider
	{
		private readonly IIconWatermarksConfigurationStorage _iconWatermarksConfigurationStorage;
		private readonly IEventBusPublisher _eventBusPublisher;

		/// <summary>
		/// Entries appear before preparation finishes, so GetWatermarkNode can reach a provider
		/// that is still loading.
		/// </summary>
		private readonly IDictionary<string, T> _watermarkKeyToInnerProviderMap = new Dictionary<string, T>();

		public abstract string Type { get; }

		protected IconWatermarksStaticResourceProviderComponentBase(IIconWatermarksConfigurationStorage iconWatermarksConfigurationStorage, IEventBusPublisher eventBusPublisher)
		{
			_iconWatermarksConfigurationStorage = iconWatermarksConfigurationStorage;
			_eventBusPublisher = eventBusPublisher;
		}

		/// <summary>
		/// reelId, lineId and iconId are ignored, and a key with no provider returns null.
		/// </summary>
		public AbstractNode GetWatermarkNode(string watermarkKey, int reelEngineId, int reelId, int lineId, int iconId)
		{
			if (!_watermarkKeyToInnerProviderMap.ContainsKey(watermarkKey))
				return null;
			
			return _watermarkKeyToInnerProviderMap[watermarkKey].GetWatermark(reelEngineId);
		}

		protected override void OnInitialize()
		{
			base.OnInitialize();
			
			_iconWatermarksConfigurationStorage.ConfigurationUpdated += OnConfigurationStorageUpdate;
		}
		
		protected override void OnDispose()
		{
			_iconWatermarksConfigurationStorage.ConfigurationUpdated -= OnConfigurationStorageUpdate;
			
			base.OnDispose();
		}
		
		/// <summary>
		/// This is an async void handler, so the storage does not wait, and a Removed for a key can
		/// arrive while that key's preparation is still awaiting. Configurations that name another
		/// static type return at once.
		/// </summary>
		private async void OnConfigurationStorageUpdate(string watermarkKey, ConfigurationUpdateType type, IconWatermarksConfiguration iconWatermarksConfiguration)
		{
			if (iconWatermarksConfiguration.StaticResourceProviderType != Type || DisposeToken.IsCancellationRequested)
				return;
			
			// The provider is taken out of the map before Dispose so that lookups stop finding it;
			// a Removed for an unmapped key is ignored.
			if (type == ConfigurationUpdateType.Removed)
			{
				if (_watermarkKeyToInnerProviderMap.ContainsKey(watermarkKey))
				{
					var resourceProvider = _watermarkKeyToInnerProviderMap[watermarkKey];
					_watermarkKeyToInnerProviderMap.Remove(watermarkKey);
					
					resourceProvider.Dispose();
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
						// A second Added for a key that is already mapped, even one still loading,
						// is ignored.
						var resourceProvider = CreateInnerResourceProvider();
						_watermarkKeyToInnerProviderMap.Add(watermarkKey, resourceProvider);

						await PrepareUpdatedWatermarks(watermarkKey, resourceProvider, iconWatermarksConfiguration.WatermarkName);
					}
					break;
				case ConfigurationUpdateType.Updated:
					// Updated prepares the same instance again rather than creating a new one; an
					// unmapped key is ignored.
					if (_watermarkKeyToInnerProviderMap.ContainsKey(watermarkKey))
					{
						await PrepareUpdatedWatermarks(watermarkKey, _watermarkKeyToInnerProviderMap[watermarkKey], iconWatermarksConfiguration.WatermarkName);
					}
					break;
			}
		}

		private async Task PrepareUpdatedWatermarks(string watermarkKey, T resourceProvider, string watermarkName)
		{
			var result = await PrepareUpdatedWatermarksInInnerProvider(watermarkKey, watermarkName, resourceProvider);

			// If DisposeToken is cancelled, the result is dropped without applying watermarks,
			// publishing an event or touching the map.
			if (DisposeToken.IsCancellationRequested)
				return;
			
			// Called even on failure, then the provider is disposed and dropped from the map if it is
			// still mapped under its key.
			resourceProvider.UpdateWatermarks();

			if (!result)
			{
				_eventBusPublisher.PublishSimple("BRITEVEX.IconWatermarks", "WatermarksResourceDownloadFailed");
				T mappedProvider;
				// The reference check keeps this from disposing a newer provider mapped under the
				// same key after a Removed and a re-Added during the await.
				if (_watermarkKeyToInnerProviderMap.TryGetValue(watermarkKey, out mappedProvider) && ReferenceEquals(mappedProvider, resourceProvider))
				{
					_watermarkKeyToInnerProviderMap.Remove(watermarkKey);
					resourceProvider.Dispose();
				}
			}
		}
		
		protected abstract Task<bool> PrepareUpdatedWatermarksInInnerProvider(string watermarkKey, string watermarkName, T resourceProvider);
		protected abstract T CreateInnerResourceProvider();
	}

}
