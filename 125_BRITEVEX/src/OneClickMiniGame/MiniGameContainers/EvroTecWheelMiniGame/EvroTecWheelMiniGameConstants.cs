/*
 * Holds the wheel mini-game's object ids, name templates and sector count, plus the table mapping
 * each id to an object inside a single scene resource. The action builder formats the templates
 * with a sector index or day id to address individual objects.
 */
using System.Collections.Generic;
using BRITEVEX.AnimationBuilder.Implementation.ResourceProviders;

namespace OneClickMiniGame.MiniGameContainers.EvroTecWheelMiniGame {
    public class EvroTecWheelMiniGameConstants {
        public const string AssetTag = "evrotec_wheel_minigame";
        /// <summary>
        /// Every ObjectPath in the mapping below points into this one resource.
        /// </summary>
        public const string MiniGameResourcePath = "WheelGameModule/FunPointsWheel/game/scene@.object";

        public const string MainId = "main";
        /// <summary>
        /// Same text as ButtonIdPattern formatted with index 0.
        /// </summary>
        public const string SpinButtonId = "item_0";
        public const string WheelItemId = "wheel_fun";
        public const string TickerId = "ticker";

        public const string ShineId = "shine_bg";
        public const string ShineWheelId = "shine_wheel";
        public const string WinSectorId = "win_sector";

        public const string ButtonIdPattern = "item_{0}";
        /// <summary>
        /// Formatted with the wedge index when sectors are hidden.
        /// </summary>
        public const string SectorTemplate = "sector_{0}";
        /// <summary>
        /// Formatted with a sector's day id when point values are written.
        /// </summary>
        public const string TxtSectorTemplate = "funPoint_{0}";

        /// <summary>
        /// Bounds the loop that hides losing sectors, and sets the top index "6" in the range keys
        /// below.
        /// </summary>
        public const int WheelSectorCount = 7;

        public const string SoundWheelSpin = "sound_wheel_spin";
        public const string SoundWheelStop = "sound_wheel_stop";
        public const string SoundRevealPrize = "sound_reveal_prize";
        /// <summary>
        /// Formatted with the day id to choose the voice clip.
        /// </summary>
        public const string DayVoTemplate = "vo_{0}";

        /// <summary>
        /// Event name dispatched last in the click response, carrying the reward result string.
        /// </summary>
        public const string EvroTecWheelMiniGameFinished = "BRITEVEX.EvroTecWheelMiniGameFinished";

        /// <summary>
        /// Each key is also the object name inside the scene. The three template entries are stored
        /// under a single key written in range form; with a count of 7, for example, the sector key
        /// is literally "sector_[0..6]". Names like "sector_3" are therefore not keys in this
        /// table.
        /// </summary>
        public static readonly Dictionary<string, ObjectPath> ResourceIdMapping =
            new Dictionary<string, ObjectPath>
            {
                {
                    MainId,
                    new ObjectPath(MiniGameResourcePath, MainId)
                },
                {
                    SpinButtonId,
                    new ObjectPath(MiniGameResourcePath, SpinButtonId)
                },
                {
                    WheelItemId,
                    new ObjectPath(MiniGameResourcePath, WheelItemId)
                },
                {
                    TickerId,
                    new ObjectPath(MiniGameResourcePath, TickerId)
                },
                {
                    ShineId,
                    new ObjectPath(MiniGameResourcePath, ShineId)
                },
                {
                    ShineWheelId,
                    new ObjectPath(MiniGameResourcePath, ShineWheelId)
                },
                {
                    WinSectorId,
                    new ObjectPath(MiniGameResourcePath, WinSectorId)
                },
                {
                    SoundWheelSpin,
                    new ObjectPath(MiniGameResourcePath, SoundWheelSpin)
                },
                {
                    SoundWheelStop,
                    new ObjectPath(MiniGameResourcePath, SoundWheelStop)
                },
                {
                    SoundRevealPrize,
                    new ObjectPath(MiniGameResourcePath, SoundRevealPrize)
                },
                {
                    string.Format(DayVoTemplate, "[0.." + (WheelSectorCount - 1) + "]"),
                    new ObjectPath(MiniGameResourcePath, string.Format(DayVoTemplate, "[0.." + (WheelSectorCount - 1) + "]"))
                },
                {
                    string.Format(SectorTemplate, "[0.." + (WheelSectorCount - 1) + "]"),
                    new ObjectPath(MiniGameResourcePath, string.Format(SectorTemplate, "[0.." + (WheelSectorCount - 1) + "]"))
                },
                {
                    string.Format(TxtSectorTemplate, "[0.." + (WheelSectorCount - 1) + "]"),
                    new ObjectPath(MiniGameResourcePath, string.Format(TxtSectorTemplate, "[0.." + (WheelSectorCount - 1) + "]"))
                },
            };
    }
}
