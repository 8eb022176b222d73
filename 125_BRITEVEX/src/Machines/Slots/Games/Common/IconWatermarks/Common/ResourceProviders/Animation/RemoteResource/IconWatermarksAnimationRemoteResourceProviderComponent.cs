/*
 * Supplies animation watermarks loaded as remote scene resources, filling in the two steps the
 * animation provider base leaves open for configurations whose AnimationResourceProviderType is
 * "RemoteResourceProvider". Each inner provider gets the remote assets handler, the current reel
 * engine count and a wrapper that resizes nodes to the configured size. Preparation turns the
 * watermark name into a scene path and loads it through the scene factory, passing DisposeToken.
 */
using System;
using System.Threading.Tasks;
using ContentSystem.Scenes;
using EventBus;
using BRITEVEX.Machines.Slots.Games.Common.IconWatermarks.Common.Configurations.Storage;
using BRITEVEX.Machines.Slots.Games.Common.IconWatermarks.Common.ResourceProviders;
using BRITEVEX.RemoteResourcesExtensions.Assets;
using XLog;

namespace BRITEVEX.Machines.Slots.Games.Common.IconWatermarks.Common.ResourceProviders.Animation.RemoteResource
{
	public class IconWatermarksAnimationRemoteResourceProviderComponent : IconWatermarksAnimationResourceProviderComponentBase<IconWatermarksRemoteResourceProvider>
	{
		private readonly Logger _log = LogManager.Default.GetLogger("IconWatermarks|IconWatermarksAnimationRemoteResourceProviderComponent");

		private readonly IIconWatermarksConfigurationStorage _iconWatermarksConfigurationStorage;
		private readonly IRemoteAssetsHandler _assetsHandler;
		private readonly SceneFactory _sceneFactory;
		private readonly IIconWatermarksReelEngineProxy _iconWatermarksReelEngineProxy;

		public IconWatermarksAnimationRemoteResourceProviderComponent(IIconWatermarksConfigurationStorage iconWatermarksConfigurationStorage, IRemoteAssetsHandler assetsHandler, 
			IEventBusPublisher eventBusPublisher, 
			SceneFactory sceneFactory,
			IIconWatermarksReelEngineProxy iconWatermarksReelEngineProxy)
				: base(iconWatermarksConfigurationStorage, eventBusPublisher)
		{
			_iconWatermarksConfigurationStorage = iconWatermarksConfigurationStorage;
			_assetsHandler = assetsHandler;
			_sceneFactory = sceneFactory;
			_iconWatermarksReelEngineProxy = iconWatermarksReelEngineProxy;
		}

		public override string Type => "RemoteResourceProvider";

		protected override async Task<bool> PrepareUpdatedWatermarksInInnerProvider(string watermarkKey, string watermarkName, IconWatermarksRemoteResourceProvider resourceProvider)
		{
			// For a watermark name of Gold the path is IconWatermarks/Gold/scene@.object; the name
			// is inserted exactly as given.
			var sceneName = string.Format("IconWatermarks/{0}/scene@.object", watermarkName);
			
			return await resourceProvider.PrepareUpdatedWatermarks(watermarkKey, sceneName, _sceneFactory, DisposeToken);
		}

		/// <summary>
		/// ReelEngineCount is read at creation time, once for each newly added key.
		/// </summary>
		protected override IconWatermarksRemoteResourceProvider CreateInnerResourceProvider()
			=> new IconWatermarksRemoteResourceProvider(_iconWatermarksReelEngineProxy.ReelEngineCount, 
				new IconWatermarksRemoteResourceWrapper(_iconWatermarksConfigurationStorage), 
				_assetsHandler,
				_log);
	}
}
