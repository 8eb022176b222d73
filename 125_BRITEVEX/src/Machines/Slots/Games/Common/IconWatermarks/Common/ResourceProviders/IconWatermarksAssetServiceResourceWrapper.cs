/*
 * Builds one watermark node per reel engine from an image stream, sized from the configuration
 * storage for the given key and engine. The image is drawn uniformly scaled and centered inside
 * that size, with the transform origin at the centre; a size of 200 by 100 gives an origin of
 * (100, 50).
 */
using System.IO;

using SF.Common.UI.Controls.V3;
using BRITEVEX.Machines.Slots.Games.Common.IconWatermarks.Common.Configurations.Storage;

using Monosyne;
using Monosyne.Scene.V3;
using Monosyne.Renderers;

namespace BRITEVEX.Machines.Slots.Games.Common.IconWatermarks.Common.ResourceProviders
{
    public class IconWatermarksAssetServiceResourceWrapper
    {
        private readonly Game _game;
        private readonly IIconWatermarksConfigurationStorage _iconWatermarksConfigurationStorage;

        public IconWatermarksAssetServiceResourceWrapper(Game game, IIconWatermarksConfigurationStorage iconWatermarksConfigurationStorage)
        {
            _game = game;
            _iconWatermarksConfigurationStorage = iconWatermarksConfigurationStorage;
        }

        public AbstractNode CreateWrappedIconWatermark(string watermarkKey, int reelEngineId, Stream imageStream)
        {
            var size = _iconWatermarksConfigurationStorage.GetWatermarkSize(watermarkKey, reelEngineId);
            var node = new IconWatermarkNode(_game, size);
            node.SetStream(imageStream);
            node.SetRenderSettings(size, StretchMode.Uniform, StretchDirection.BothDirections,
                                   HAlignment.Center, VAlignment.Center, true);
            node.TransformModel.Origin = new Vector2D(size.Width / 2.0f, size.Height / 2.0f);
            node.Initialize();

            return node;
        }

        /// <summary>
        /// Image node whose bounds, for any option, are the rectangle from (0, 0) to the configured
        /// width and height, whatever the image inside, so bounds queries report the configured
        /// size rather than the image's own.
        /// </summary>
        private class IconWatermarkNode : ImageStreamNode
        {
            private readonly Size _size;

            public IconWatermarkNode(Game game, Size size) : base(game)
            {
                _size = size;
            }

            protected override void GetBoundingRect(BoundsCalculateOption option, out Rectangle bounds)
            {
                bounds.X = 0;
                bounds.Y = 0;
                bounds.Width = _size.Width;
                bounds.Height = _size.Height;
            }
        }
    }
}
