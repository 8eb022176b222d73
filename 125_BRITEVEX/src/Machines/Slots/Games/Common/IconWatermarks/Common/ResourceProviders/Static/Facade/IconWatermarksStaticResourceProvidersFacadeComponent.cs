/*
 * Routes static watermark lookups to the static provider component whose Type matches a
 * configuration's StaticResourceProviderType. All routing and validation live in the facade base;
 * this class only picks the static type field. Unlike the animation facade, it adds neither
 * HasResources nor UpdateResource.
 */
using System.Collections.Generic;
using EventBus;
using BRITEVEX.Machines.Slots.Games.Common.IconWatermarks.Common.Configurations;
using BRITEVEX.Machines.Slots.Games.Common.IconWatermarks.Common.Configurations.Storage;
using BRITEVEX.Machines.Slots.Games.Common.IconWatermarks.Common.ResourceProviders;

namespace BRITEVEX.Machines.Slots.Games.Common.IconWatermarks.Common.ResourceProviders.Static.Facade
{
	public class IconWatermarksStaticResourceProvidersFacadeComponent : IconWatermarksResourceProvidersFacadeComponentBase<IIconWatermarksStaticResourceProvider>, IIconWatermarksStaticResourceProviderFacade
	{
		public IconWatermarksStaticResourceProvidersFacadeComponent(IIconWatermarksConfigurationStorage iconWatermarksConfigurationStorage, IEnumerable<IIconWatermarksStaticResourceProvider> resourceProviders, IEventBusPublisher eventBusPublisher) 
			: base(iconWatermarksConfigurationStorage, resourceProviders, eventBusPublisher)
		{
		}

		protected override string GetResourceProviderType(IconWatermarksConfiguration iconWatermarksConfiguration)
			=> iconWatermarksConfiguration.StaticResourceProviderType;
	}
}
