/*
 * Groups what one icon watermark is set up with: detector settings, size aspect ratio, location,
 * animation settings and the animation trigger name.
 */
using SF.Common.Dto;

namespace BRITEVEX.Machines.Slots.Components.SkuMania.IconWatermarks.Dto
{
	public class SkuManiaIconWatermarksConfiguration : IDto
	{
		public SkuManiaDetectorConfiguration DetectorConfiguration;

		public float SizeAspectRatio;

		public string Location;

		public SkuManiaAnimationConfiguration AnimationConfiguration;

		public string AnimationTriggerName;
	}
}
