/*
 * Holds the settings for showing one video asset and flattens them into a name-to-value dictionary
 * for IFastSerializable.
 */
using System.Collections.Generic;
using EventBus.Events.Data;

namespace BRITEVEX.CubsAndJoeysFtueBonus.Contracts
{
    public class AssetVideoDataDto : IFastSerializable
    {
        public string AssetKey;
        public string AssetRegularUrlName;
        public string AssetAdaptiveUrlName;
        public string VideoHolderId;
        public float VideoVisibleScaleCoefficient;
        public int CancelationTimeout;

        public bool IsNeedToStayOnLastFrame;

        /// <summary>
        /// Keys come from nameof, so renaming a field changes its serialized key. Value-type fields
        /// are boxed, and null strings stay as null entries rather than being skipped.
        /// </summary>
        public IDictionary<string, object> Serialize() => new Dictionary<string, object>
        {
            {nameof(AssetKey), AssetKey},
            {nameof(AssetRegularUrlName), AssetRegularUrlName},
            {nameof(AssetAdaptiveUrlName), AssetAdaptiveUrlName},
            {nameof(VideoHolderId), VideoHolderId},
            {nameof(VideoVisibleScaleCoefficient), VideoVisibleScaleCoefficient},
            {nameof(CancelationTimeout), CancelationTimeout},
            {nameof(IsNeedToStayOnLastFrame), IsNeedToStayOnLastFrame}
        };
    }
}
