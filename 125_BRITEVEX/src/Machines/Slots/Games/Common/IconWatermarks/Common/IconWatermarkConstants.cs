// ReSharper disable once CheckNamespace

namespace BRITEVEX.Machines.Slots.Games.Common.IconWatermarks.Common {
    public static class IconWatermarkConstants {
        /// <summary>
        /// Detector type names; the ByRandomPosition value differs from ByPosition, and
        /// ByIconIdThreshold from ByIconId.
        /// </summary>
        public const string ByIconIdDetectorType = "ByIconId";
        public const string ByIconIdThresholdDetectorType = "ByIconIdThreshold";
        public const string ByPositionDetectorType = "ByPosition";
        /// <summary>
        /// The constant's name carries a Heropedia prefix, but its value is plain ByRandomPosition.
        /// </summary>
        public const string HeropediaByRandomPositionDetectorType = "ByRandomPosition";
        
        
        /// <summary>
        /// Animation type names, in the same string form as the detector types.
        /// </summary>
        public const string FlyAnimationType = "Fly";
        public const string ScaleAnimationType = "Scale";
        public const string HeropediaDynamicValuesAnimationType = "DynamicValues";
        

        public const string AssetServiceStaticResourceProviderType = "AssetServiceResourceProvider";
        /// <summary>
        /// Format pattern with one slot; for the key abc, string.Format gives
        /// IconWatermarks/abc/scene@.object.
        /// </summary>
        public const string WatermarksRemoteResourcePathPattern = "IconWatermarks/{0}/scene@.object";
        
        
        public const string RemoteResourceAnimationResourceProviderType = "RemoteResourceProvider";
        /// <summary>
        /// Same value as AssetServiceStaticResourceProviderType, so the static and animation
        /// providers of that kind share one type name.
        /// </summary>
        public const string AssetServiceAnimationResourceProviderType = "AssetServiceResourceProvider";

        /// <summary>
        /// Names for the three moments that can trigger a watermark: spin, spin response and reels
        /// stopped.
        /// </summary>
        public const string OnSpinTrigger = "OnSpin";
        public const string OnSpinResponseTrigger = "OnSpinResponse";
        public const string OnReelsStoppedTrigger = "OnReelsStopped";
    }
}
