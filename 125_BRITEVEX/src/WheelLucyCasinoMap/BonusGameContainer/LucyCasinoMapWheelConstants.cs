/*
 * Holds scene ids and the resource mapping for the Lucy Casino Map wheel, all pointing into one
 * scene resource. The six sectors match the 0 to 5 ranges used in the segment and collect-text
 * keys.
 */
using System.Collections.Generic;
using BRITEVEX.AnimationBuilder.Implementation.ResourceProviders;

namespace BRITEVEX.WheelLucyCasinoMap.BonusGameContainer
{
    public class LucyCasinoMapWheelConstants
    {
        public const string AssetTag = "lucy_casino_map_wheel";
        public const string MiniGameResourcePath = "WheelGameModule/LucyCasinoMapWheel/game/scene@.object";

        public const string RootId = "root";
        public const string SpinButtonId = "item_0";
        public const string WheelItemId = "wheel";
        public const string Ticker = "ticker";
        public const string Shadow = "shadow";
        public const string SegmentWin = "segment_win";
        public const string SegmentTemplate = "segment_{0}";
        public const string TxtCollectTemplate = "txt_collect_{0}";
        public const string DisState = "dis";

        public const int WheelSectorCount = 6;

        /// <summary>
        /// Keys must be distinct; sound_ticker is written as a literal with no constant.
        /// </summary>
        public static readonly Dictionary<string, ObjectPath> ResourceIdMapping = new Dictionary<string, ObjectPath>
        {
            { RootId, new ObjectPath(MiniGameResourcePath, RootId) },
            { SpinButtonId, new ObjectPath(MiniGameResourcePath, SpinButtonId) },
            { WheelItemId, new ObjectPath(MiniGameResourcePath, WheelItemId) },
            { Ticker, new ObjectPath(MiniGameResourcePath, Ticker) },
            { "sound_ticker", new ObjectPath(MiniGameResourcePath, "sound_ticker") },
            { Shadow, new ObjectPath(MiniGameResourcePath, Shadow) },
            { SegmentWin, new ObjectPath(MiniGameResourcePath, SegmentWin) },
            { string.Format(SegmentTemplate, "[0..5]"), new ObjectPath(MiniGameResourcePath, string.Format(SegmentTemplate, "[0..5]")) },
            { string.Format(TxtCollectTemplate, "[0..5]"), new ObjectPath(MiniGameResourcePath, "segment_[0..5]/txt_collect") }
        };
    }
}
