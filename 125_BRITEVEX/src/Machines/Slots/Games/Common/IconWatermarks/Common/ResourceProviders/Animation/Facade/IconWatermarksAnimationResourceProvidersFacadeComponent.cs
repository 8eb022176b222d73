/*
 * Routes animation watermark requests for a key to the animation provider component whose Type
 * matches the AnimationResourceProviderType in that key's configuration. The base class keeps the
 * key-to-type map current from configuration events. HasResources and UpdateResource look the key
 * up in that map and forward to the matching provider, while GetResource is inherited from the
 * base.
 */
using System.Collections.Generic;
using EventBus;
using BRITEVEX.Machines.Slots.Games.Common.IconWatermarks.Common.Configurations;
using BRITEVEX.Machines.Slots.Games.Common.IconWatermarks.Common.Configurations.Storage;
using BRITEVEX.Machines.Slots.Games.Common.IconWatermarks.Common.ResourceProviders;
using BRITEVEX.Machines.Slots.Games.Common.IconWatermarks.Common.ResourceProviders.Animation;

namespace BRITEVEX.Machines.Slots.Games.Common.IconWatermarks.Common.ResourceProviders.Animation.Facade
{
	public class IconWatermarksAnimationResourceProvidersFacadeComponent : IconWatermarksResourceProvidersFacadeComponentBase<IIconWatermarksAnimationResourceProvider>, IIconWatermarksAnimationResourceProvidersFacade
	{
		public IconWatermarksAnimationResourceProvidersFacadeComponent(IIconWatermarksConfigurationStorage iconWatermarksConfigurationStorage, IEnumerable<IIconWatermarksAnimationResourceProvider> resourceProviders, IEventBusPublisher eventBusPublisher) 
			: base(iconWatermarksConfigurationStorage, resourceProviders, eventBusPublisher)
		{
		}
		
		public bool HasResources(string watermarkKey)
		{
			// A key with no recorded type reports false rather than throwing: one never added, one
			// removed, or one added with an unregistered type.
			if (!WatermarkKeyToResourceProviderTypeMap.ContainsKey(watermarkKey))
				return false;
			
			string resourceProviderType = WatermarkKeyToResourceProviderTypeMap[watermarkKey];
			// The base records only types found among the registered providers, so this instance
			// lookup always finds an entry.
			var result =  ResourceProviderTypeToInstanceMap[resourceProviderType].HasResources(watermarkKey);
			return result;
		}
		
		public void UpdateResource(string watermarkKey)
		{
			if (!WatermarkKeyToResourceProviderTypeMap.ContainsKey(watermarkKey))
				return;
			
			string resourceProviderType = WatermarkKeyToResourceProviderTypeMap[watermarkKey];
			// This call is what makes the animation provider apply its prepared watermarks; an
			// unmapped key is ignored.
			ResourceProviderTypeToInstanceMap[resourceProviderType].UpdateWatermarks(watermarkKey);
		}
		
		protected override string GetResourceProviderType(IconWatermarksConfiguration iconWatermarksConfiguration)
			=> iconWatermarksConfiguration.AnimationResourceProviderType;
	}
}
