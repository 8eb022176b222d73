/*
 * Holds the fixed values for the astrology wheel: the asset tag, the scene file path, the SKU id
 * handed to the wheel data builder and the map from resource ids to objects in that scene.
 */
using System.Collections.Generic;
using BRITEVEX.AnimationBuilder.Implementation.ResourceProviders;

namespace OneClickMiniGame.MiniGameContainers.AstrologyIncMiniGame
{
    public class AstrologyIncMiniGameConstants
    {
        public const string AssetTag = "astrology_wheel_minigame";
        public const string MiniGameResourcePath = "WheelGameModule/StarCoinsWheel/game/scene@.object";

        public const int StarCoinsSkuId = 200029;

        /// <summary>
        /// Every entry points into the same scene file and reuses its key as the object name, so a
        /// key added here must match an object name in that scene. Bracketed keys such as
        /// sector_[0..6] are stored as written and passed through ParseDictionary by the
        /// configuration. The action builder formats sector_{0} for ids 0 to 6, which the sector
        /// entry has to cover.
        /// </summary>
        public static readonly Dictionary<string, ObjectPath> ResourceIdMapping = new Dictionary<string, ObjectPath>
            {
                { "main", new ObjectPath(MiniGameResourcePath, "main") },

                { "item_0", new ObjectPath(MiniGameResourcePath, "item_0") },

                { "wheel_fun", new ObjectPath(MiniGameResourcePath, "wheel_fun") },
                { "ticker", new ObjectPath(MiniGameResourcePath, "ticker") },
                { "shine_bg", new ObjectPath(MiniGameResourcePath, "shine_bg") },
                { "shine_wheel", new ObjectPath(MiniGameResourcePath, "shine_wheel") },
                { "win_sector", new ObjectPath(MiniGameResourcePath, "win_sector") },
                
                { "sound_wheel_spin", new ObjectPath(MiniGameResourcePath, "sound_wheel_spin") },
                { "sound_wheel_stop", new ObjectPath(MiniGameResourcePath, "sound_wheel_stop") },
                { "sound_reveal_prize", new ObjectPath(MiniGameResourcePath, "sound_reveal_prize") },

                { "vo_[0..6]", new ObjectPath(MiniGameResourcePath, "vo_[0..6]") },

                { "sector_[0..6]", new ObjectPath(MiniGameResourcePath, "sector_[0..6]") },

                { "funPoint_[0..6]", new ObjectPath(MiniGameResourcePath, "funPoint_[0..6]") }
            };
    }
}
