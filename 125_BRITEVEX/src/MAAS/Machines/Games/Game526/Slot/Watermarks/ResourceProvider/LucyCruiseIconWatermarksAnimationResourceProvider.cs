/*
 * Provides the animated watermark node for an icon. Storage events whose animation provider type
 * equals Type are forwarded to a LucyCruiseWatermarksResourceProvider built in OnInitialize.
 * GetWatermarkNode asks that provider for the root node of a watermark key and picks the child
 * named after the icon's reel and line. The picked node is resized and wrapped in a node that sets
 * alpha blending before it is returned.
 */
using JsonParser.Implementation;
using Monosyne.Components.Tweening;
using Monosyne.Scene.V3;
using Newtonsoft.Json;
using BRITEVEX.Machines.Slots.Components;
using BRITEVEX.Machines.Slots.Games.Common.IconWatermarks.Common.Configurations;
using BRITEVEX.Machines.Slots.Games.Common.IconWatermarks.Common.Configurations.Storage;
using BRITEVEX.Machines.Slots.Games.Common.IconWatermarks.Common.ResourceProviders.Animation;
using JsonConvert = Newtonsoft.Json.JsonConvert;

namespace BRITEVEX.MAAS.Machines.Games.Game526.Slot.Watermarks.ResourceProvider
{
    public class LucyCruiseIconWatermarksAnimationResourceProvider : SlotComponentBase,
        IIconWatermarksAnimationResourceProvider
    {
        private readonly IIconWatermarksConfigurationStorage _iconWatermarksConfigurationStorage;

        public string Type => "LucyCruiseAnimationResourceProvider";

        private LucyCruiseWatermarksResourceProvider _resourceProvider;

        /// <summary>
        /// Read in OnInitialize when the resource provider is built, so it has to be set before
        /// initialization.
        /// </summary>
        public string ResourcePath = string.Empty;
        public string WatermarkPattern = "P_{0}_{1}";

        private Monosyne.Game _game;


        public LucyCruiseIconWatermarksAnimationResourceProvider(
            Monosyne.Game game,
            IIconWatermarksConfigurationStorage iconWatermarksConfigurationStorage)
        {
            _iconWatermarksConfigurationStorage = iconWatermarksConfigurationStorage;
            _game = game;
        }

        protected override void OnInitialize()
        {
            base.OnInitialize();
            _resourceProvider = new LucyCruiseWatermarksResourceProvider(SceneFactory, ResourcePath);
            _iconWatermarksConfigurationStorage.ConfigurationUpdated += OnConfigurationStorageUpdate;
        }

        protected override void OnDispose()
        {
            _iconWatermarksConfigurationStorage.ConfigurationUpdated -= OnConfigurationStorageUpdate;
            _resourceProvider.Dispose();
            base.OnDispose();
        }

        private void OnConfigurationStorageUpdate(string watermarkKey, ConfigurationUpdateType type,
            IconWatermarksConfiguration iconWatermarksConfiguration)
        {
            // Events for other animation providers, or arriving once DisposeToken is cancelled,
            // are ignored.
            if (iconWatermarksConfiguration.AnimationResourceProviderType != Type ||
                DisposeToken.IsCancellationRequested)
                return;
            _resourceProvider.OnConfigurationStorageUpdate(watermarkKey, type, iconWatermarksConfiguration);
        }

        public AbstractNode GetWatermarkNode(
            string watermarkKey,
            int reelEngineId,
            int reelId,
            int lineId,
            int iconId)
        {
            // The engine and icon ids go unused; only the key, reel and line select the node.
            return GetNodeFromResource(watermarkKey, reelId, lineId);
        }

        public AbstractNode GetNodeFromResource(string watermarkKey, int reelId, int lineId)
        {
            var dto = JsonConvert.DeserializeObject<LucyCruiseWatermarksDetectorConfigurationDto>(_iconWatermarksConfigurationStorage.GetConfigurationByKey(watermarkKey).DetectorConfiguration);

            var res = _resourceProvider
                .GetWatermarkNode(watermarkKey)
                ?.FindById(string.Format(WatermarkPattern, reelId, lineId));
            // Null when the key has no resource node or that node has no child with the id.
            if (res == null)
                return null;
            res.BoundingRect.Width = res.BoundingRect.Height = 50;
            // The found node is placed under a RenderStatesNode whose blend state is the alpha
            // blend from the node's own render support.
            var propogateNode = new RenderStatesNode(_game);
            propogateNode.AddChild(res);
            propogateNode.RenderStates.BlendState = res.RenderSupport.BlendStatesManager.AlphaBlend;
            return propogateNode;
        }

        /// <summary>
        /// True once the resource provider holds a root node for the key.
        /// </summary>
        public bool HasResources(string watermarkKey)
        {
            return _resourceProvider.GetWatermarkNode(watermarkKey) != null;
        }

        public void UpdateWatermarks(string watermarkKey)
        {
        }
    }
}
