/*
 * Holds the ids, scene resource path, sound names and wheel settings for the Happy Paws wheel
 * bonus. ResourceIdMapping ties each scene object or sound id to an ObjectPath inside the single
 * scene resource, and the configuration parses it when it builds a container.
 * SectorWheelRotationAnimationProvider supplies the rotation animation for the wheel object and is
 * keyed by the same wheel id. The sector count of seven and the 0 to 6 index ranges in the sector
 * keys agree.
 */
using System.Collections.Generic;
using BRITEVEX.AnimationBuilder.Contracts.ActionFactories;
using BRITEVEX.AnimationBuilder.Implementation.ActionFactories;
using BRITEVEX.AnimationBuilder.Implementation.ResourceProviders;

namespace BRITEVEX.WheelHappyPaws.BonusGameContainer
{
    public class HappyPawsWheelBonusConstants
    {
        public const int BonusGameId = 0;
        public const string AssetTag = "wheel_happy_paws";
        public const string BonusResourcePath = "WheelGameModule/HappyPawsWheel/game/scene@.object";
        public static string[] BonusResourcePaths = { BonusResourcePath };
        public const string BonusGameHolderId = "FeatureTopMostHolder";
        public const string MainId = "main";
        /// <summary>
        /// Same value as ButtonId, so the one item_0 entry in ResourceIdMapping covers both names.
        /// </summary>
        public const string SpinButtonId = "item_0";
        public const string WheelItemId = "wheel_fun";

        public const string TickerId = "ticker";
        public const string WinSectorId = "win_sector";

        public const string ButtonId = "item_0";

        /// <summary>
        /// Filled with the literal text [0..6] in ResourceIdMapping, e.g.
        /// string.Format(SectorTemplate, "[0..6]") yields sector_[0..6], and that same string is
        /// both the key and the object name.
        /// </summary>
        public const string SectorTemplate = "sector_{0}";
        public const string TxtSectorTemplate = "funPoint_{0}";

        /// <summary>
        /// Seven sectors, matching indices 0 through 6 in the sector and text keys of
        /// ResourceIdMapping and the count given to the rotation animation factory.
        /// </summary>
        public const int WheelSectorCount = 7;
        
        //Sounds
        public const string SoundWheelSpin = "sound_wheel_spin";
        /// <summary>
        /// Each sound id is also a ResourceIdMapping key that points to an object of the same name
        /// in the scene resource.
        /// </summary>
        public const string SoundWheelStop = "sound_wheel_stop";
        public const string SoundRevealWinAll = "sound_reveal_win_all";
        public const string SoundVoWinAll = "vo_win_all";
        public const string SoundRevealPrize = "sound_reveal_prize";
        public const string SoundVoAnotherSector = "vo_another_sector";
        public const string SoundTicker = "sound_ticker";

        /// <summary>
        /// Keys must be distinct, because a Dictionary initializer rejects a duplicate key and
        /// static initialisation of the class would fail; ids that share a value, like ButtonId and
        /// SpinButtonId, can therefore appear only once.
        /// </summary>
        public static readonly Dictionary<string, ObjectPath> ResourceIdMapping =
            new Dictionary<string, ObjectPath>
            {
                { MainId, new ObjectPath(BonusResourcePath, MainId) },
                { ButtonId, new ObjectPath(BonusResourcePath, ButtonId) },
                { WheelItemId, new ObjectPath(BonusResourcePath, WheelItemId) },
                { TickerId, new ObjectPath(BonusResourcePath, TickerId) },
                { WinSectorId, new ObjectPath(BonusResourcePath, WinSectorId) },
                { SoundTicker, new ObjectPath(BonusResourcePath, SoundTicker) },
                
                { SoundWheelSpin, new ObjectPath(BonusResourcePath, SoundWheelSpin) },
                { SoundWheelStop, new ObjectPath(BonusResourcePath, SoundWheelStop) },
                { SoundRevealWinAll, new ObjectPath(BonusResourcePath, SoundRevealWinAll) },
                { SoundVoWinAll, new ObjectPath(BonusResourcePath, SoundVoWinAll) },
                { SoundRevealPrize, new ObjectPath(BonusResourcePath, SoundRevealPrize) },
                { SoundVoAnotherSector, new ObjectPath(BonusResourcePath, SoundVoAnotherSector) },

                
                { string.Format(SectorTemplate, "[0..6]"), new ObjectPath(BonusResourcePath, string.Format(SectorTemplate, "[0..6]")) },
                { string.Format(TxtSectorTemplate, "[0..6]"), new ObjectPath(BonusResourcePath, string.Format(TxtSectorTemplate, "[0..6]")) },
            };

        /// <summary>
        /// Keyed by WheelItemId and built with WheelSectorCount; because it is static readonly,
        /// this one factory instance is reused by every container the configuration builds.
        /// </summary>
        public static readonly Dictionary<string, ISectorWheelRotationAnimationFactory> SectorWheelRotationAnimationProvider = new Dictionary<string, ISectorWheelRotationAnimationFactory>{
            { WheelItemId, new SectorWheelRotationAnimationFactory(
                WheelItemId,
                WheelSectorCount,
                true, 4000f, 2000f, 0.36f, 3f, 2f, 10f, false, 0f, 0.8f, false, "")}
        };
    }
}
