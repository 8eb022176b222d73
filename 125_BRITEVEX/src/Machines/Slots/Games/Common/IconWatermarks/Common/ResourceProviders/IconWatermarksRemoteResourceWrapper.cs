/*
 * Scales a watermark node so that its bounding rectangle matches the size configured for a
 * watermark key and reel engine.
 */
using Monosyne;
using Monosyne.Scene.V3;
using BRITEVEX.Machines.Slots.Games.Common.IconWatermarks.Common.Configurations.Storage;

namespace BRITEVEX.Machines.Slots.Games.Common.IconWatermarks.Common.ResourceProviders
{
	public class IconWatermarksRemoteResourceWrapper
	{
		private readonly IIconWatermarksConfigurationStorage _iconWatermarksConfiguration;
		
		public IconWatermarksRemoteResourceWrapper(IIconWatermarksConfigurationStorage iconWatermarksConfiguration)
		{
			_iconWatermarksConfiguration = iconWatermarksConfiguration;
		}

		public AbstractNode CreateWrappedIconWatermark(string watermarkKey, int reelEngineId, AbstractNode node)
		{
			Size size = _iconWatermarksConfiguration.GetWatermarkSize(watermarkKey, reelEngineId);

			// Each axis is target size over current size: a 100x50 target on a 200x200 node gives
			// a scale of (0.5, 0.25). A zero bounding width or height yields an infinite or NaN
			// factor under float division.
			Vector2D needScaleValues = new Vector2D(
				(float) size.Width / (float) node.BoundingRect.Width,
				(float) size.Height / (float) node.BoundingRect.Height
			);

			// The given node is changed in place and returned, not copied.
			node.TransformModel.Scale = needScaleValues;
			
			return node;
		}
	}

}
