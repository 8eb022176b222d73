/*
 * Holds one watermark's settings as plain public fields: the detector type and its configuration
 * text, the icon-relative size ratio, the location, the animation and its configuration, the
 * trigger names and two resource provider types. The asset updater builds it with the detector and
 * animation configurations serialized to JSON strings. The storage checks every string field, both
 * arrays and the ratio before it keeps the configuration under a key.
 */
using SF.Common.Dto;

namespace BRITEVEX.Machines.Slots.Games.Common.IconWatermarks.Common.Configurations
{
    public class IconWatermarksConfiguration : IDto
    {
        public string WatermarkName;
        public string DetectorType;
        public string DetectorConfiguration;
        public float WatermarkSizeAspectRatio;
        public string Location;
        public string AnimationType;
        public string AnimationConfiguration;
        public string[] ShowWatermarkTriggerNames;
        public string[] AnimationTriggerNames;
        public string StaticResourceProviderType;
        public string AnimationResourceProviderType;

        /// <summary>
        /// Takes animationTriggerNames before showWatermarkTriggerNames, which is the reverse of
        /// the field order. The arrays are stored by reference, so later changes to the caller's
        /// arrays show through.
        /// </summary>
        public IconWatermarksConfiguration(string watermarkName, string detectorType, string detectorConfiguration, 
            float watermarkSizeAspectRatio, string location, string animationType, string animationConfiguration, 
            string[] animationTriggerNames, string[] showWatermarkTriggerNames, string staticResourceProviderType, 
            string animationResourceProviderType)
        {
            WatermarkName = watermarkName;
            DetectorType = detectorType;
            DetectorConfiguration = detectorConfiguration;
            WatermarkSizeAspectRatio = watermarkSizeAspectRatio;
            Location = location;
            AnimationConfiguration = animationConfiguration;
            AnimationType = animationType;
            StaticResourceProviderType = staticResourceProviderType;
            AnimationResourceProviderType = animationResourceProviderType;
            AnimationTriggerNames = animationTriggerNames;
            ShowWatermarkTriggerNames = showWatermarkTriggerNames;
        }
    }
}
