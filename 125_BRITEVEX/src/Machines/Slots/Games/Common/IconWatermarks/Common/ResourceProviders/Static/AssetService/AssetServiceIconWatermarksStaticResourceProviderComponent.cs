/*
 * Supplies static watermarks from the dynamic assets service by filling in the two steps the
 * static provider base leaves open, for configurations whose StaticResourceProviderType is
 * "AssetServiceResourceProvider". Each new key gets its own inner provider, built with the current
 * reel engine count, a resource wrapper over the game and configuration storage, the assets
 * service and this class's logger. Preparation passes the watermark name and DisposeToken straight
 * through.
 */
using Monosyne;
using Monosyne.Scene.V3;
using BRITEVEX.DynamicAssets.API;
using BRITEVEX.Machines.Slots.Games.Common.IconWatermarks.Common.Configurations.Storage;
using EventBus;
using XLog;

namespace BRITEVEX.Machines.Slots.Games.Common.IconWatermarks.Common.ResourceProviders.Static.AssetService
{
	public class AssetServiceIconWatermarksStaticResourceProviderComponent : IconWatermarksStaticResourceProviderComponentBase<IconWatermarksAssetServiceResourceProvider>
	{
		private readonly Game _game;
		private readonly IDynamicAssetsService _dynamicAssetsService;
		private readonly IIconWatermarksConfigurationStorage _iconWatermarksConfigurationStorage;
		private readonly IIconWatermarksReelEngineProxy _iconWatermarksReelEngineProxy;
		private readonly Logger _log = LogManager.Default.GetLogger("IconWatermarks|IconWatermarksProviderComponent");

		public AssetServiceIconWatermarksStaticResourceProviderComponent(Game game, IDynamicAssetsService dynamicAssetsService, 
			IIconWatermarksConfigurationStorage iconWatermarksConfigurationStorage, IEventBusPublisher eventBusPublisher,
			IIconWatermarksReelEngineProxy iconWatermarksReelEngineProxy) 
				: base(iconWatermarksConfigurationStorage, eventBusPublisher)
		{
			_game = game;
			_dynamicAssetsService = dynamicAssetsService;
			_iconWatermarksConfigurationStorage = iconWatermarksConfigurationStorage;
			_iconWatermarksReelEngineProxy = iconWatermarksReelEngineProxy;
		}

		/// <summary>
		/// Shares its string with the animation asset-service component; the two bases keep them
		/// apart by comparing it against different configuration fields.
		/// </summary>
		public override string Type => "AssetServiceResourceProvider";
		
		protected override System.Threading.Tasks.Task<bool> PrepareUpdatedWatermarksInInnerProvider(string watermarkKey, string watermarkName, IconWatermarksAssetServiceResourceProvider resourceProvider) 
				=> resourceProvider.PrepareUpdatedWatermarks(watermarkKey, watermarkName, DisposeToken);

		protected override IconWatermarksAssetServiceResourceProvider CreateInnerResourceProvider()
			=> new IconWatermarksAssetServiceResourceProvider(_iconWatermarksReelEngineProxy.ReelEngineCount, 
				new IconWatermarksAssetServiceResourceWrapper(_game, _iconWatermarksConfigurationStorage), 
				_dynamicAssetsService,
				_log);
	}
}
