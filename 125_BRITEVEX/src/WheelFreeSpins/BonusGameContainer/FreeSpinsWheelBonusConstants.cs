/*
 * Holds the ids, state names, sound ids and timings shared by every wheel free-spins configuration
 * and builder. Scene objects are named by these strings, and GetResourceResourceIdMapping ties the
 * names to object paths inside a given scene. Item ids for the two wheels and the per-round inner
 * wheel items are fixed here. One static dictionary holds a rotation animation factory for each
 * wheel, keyed by the same wheel ids the scene mapping uses.
 */
using System.Collections.Generic;
using BRITEVEX.AnimationBuilder.Contracts.ActionFactories;
using BRITEVEX.AnimationBuilder.Implementation.ActionFactories;
using BRITEVEX.AnimationBuilder.Implementation.ResourceProviders;

namespace BRITEVEX.WheelFreeSpins.BonusGameContainer
{

    public class FreeSpinsWheelBonusConstants
    {
        /// <summary>
        /// Passed as the game id to every MiniGameSet built by the configurations.
        /// </summary>
        public const int BonusGameId = 0;

        public const string BonusGameHolderId = "FeatureTopMostHolder";

        public const string GameSceneContainerId = "game";

        public const string RootId = "root";
        /// <summary>
        /// The inner and external wheel ids are keys both in the rotation provider and in the
        /// resource mapping, so renaming one side breaks the lookup.
        /// </summary>
        public const string InnerWheelId = "wheel_0";
        public const string ExternalWheelId = "wheel_1";
        /// <summary>
        /// Formatted with "[0..7]" in the resource mapping, giving the key "wheel_txt_[0..7]".
        /// </summary>
        public const string WheelTxtPattern = "wheel_txt_{0}";

        public const string StartBtnId = "btn_start";
        public const string WinAnimId = "winAnim";
        public const string WinTxtId = "winTxt";

        public const string SpecialSector = "special_sector_type";

        public const string FreeSpinAmountTxtId = "txt_freeSpins";

        /// <summary>
        /// Eight sectors per wheel, matching the eight item ids listed for the external wheel and
        /// for each inner wheel round.
        /// </summary>
        public const int WheelSectorCount = 8;

        public const string ShowState = "show";
        public const string AnimState = "anim";
        public const string DefaultState = "default";
        public const string HideState = "hide";
        public const string PlayState = "play";
        public const string DisState = "dis";
        public const string UpState = "up";

        public const int DelayAfterStopWheel = 2000;

        public const string IntroSoundId = "intro_voiceover_sound";
        public const string WinSectorSoundId = "win_sector_sound";
        public const string WildSectorPattern = "wheel_wild_{0}";
        public const string BgSoundId = "bg_sound";
        public const string InnerWheelStopSoundId = "wheel_0_stop_sound";
        public const string ExternalWheelStopSoundId = "wheel_1_stop_sound";
        public const string SoundTickerId = "sound_ticker";
        public const string FreeSpinsBgAnimId = "free_spins_bg_anim";
        public const string FreeSpinsAnimTxtId = "free_spins_txt_anim";

        /// <summary>
        /// Kept as a string, not a number.
        /// </summary>
        public const string SuperFreeSpinsReelGamesCount = "4";
        public const string SuperFreeSpinsShowPanelId = "show_panel";

        public static readonly int[] AllGameFields = new[] { (int)GameField.One, (int)GameField.Two, (int)GameField.Three, (int)GameField.Four };
            
        /// <summary>
        /// External wheel items use ids 0 to 7, one per sector.
        /// </summary>
        public static readonly int[] IdItemsForExternalWheel = new[] {0, 1, 2, 3, 4, 5, 6, 7};
        
        public const int FirstRoundId = 0;
        public const int SecondRoundId = 1;

        /// <summary>
        /// Inner wheel item ids depend on the round. Round 0 uses 8 to 15 and round 1 uses 16 to
        /// 23, so no id overlaps with another round or with the external wheel's 0 to 7.
        /// </summary>
        public static readonly Dictionary<int, int[]> IdItemsForInnerWheelByRoundId = new Dictionary<int, int[]>
        {
            { FirstRoundId, new[] {8, 9, 10, 11, 12, 13, 14, 15} },
            { SecondRoundId, new[] {16, 17, 18, 19, 20, 21, 22, 23} },
        };

        /// <summary>
        /// Both wheel factories get the same sector count and the same three numeric arguments.
        /// They differ only in their own id and the boolean, which is true for the external wheel
        /// and false for the inner one. The dictionary is static and readonly, so these instances
        /// are shared by every container.
        /// </summary>
        public static readonly Dictionary<string, ISectorWheelRotationAnimationFactory>
            SectorWheelRotationAnimationProvider = new Dictionary<string, ISectorWheelRotationAnimationFactory>
            {
                {
                    ExternalWheelId, new SectorWheelRotationAnimationFactory
                    (
                        ExternalWheelId,
                        WheelSectorCount,
                        true,
                        4000f,
                        2000f,
                        0.36f
                    )
                },
                {
                    InnerWheelId, new SectorWheelRotationAnimationFactory
                (
                    InnerWheelId,
                    WheelSectorCount,
                        false,
                        4000f,
                        2000f,
                        0.36f
                )
                },
            };

        /// <summary>
        /// Returns a new dictionary on each call, mapping every listed id to an ObjectPath of the
        /// same name inside resourcePath. For example, with
        /// "MultiWheel/RapidChili/game/scene@.object" the key "btn_start" maps to that path plus
        /// "btn_start". The two pattern entries use the literal range text, so the keys are
        /// "wheel_txt_[0..7]" and "wheel_wild_[0..7]".
        /// </summary>
        public static Dictionary<string, ObjectPath> GetResourceResourceIdMapping(string resourcePath)
        {
            return new Dictionary<string, ObjectPath>
            {
                { GameSceneContainerId, new ObjectPath(resourcePath, GameSceneContainerId)},

                { InnerWheelId, new ObjectPath(resourcePath, InnerWheelId) },
                { ExternalWheelId, new ObjectPath(resourcePath, ExternalWheelId) },
                { string.Format(WheelTxtPattern, "[0..7]"), new ObjectPath(resourcePath, string.Format(WheelTxtPattern, "[0..7]"))},
                { string.Format(WildSectorPattern, "[0..7]"), new ObjectPath(resourcePath, string.Format(WildSectorPattern, "[0..7]"))},
                { StartBtnId, new ObjectPath(resourcePath, StartBtnId)},
                { FreeSpinAmountTxtId, new ObjectPath(resourcePath, FreeSpinAmountTxtId)},
                {WinAnimId, new ObjectPath(resourcePath, WinAnimId)},
                {WinTxtId, new ObjectPath(resourcePath, WinTxtId)},

                { IntroSoundId, new ObjectPath(resourcePath, IntroSoundId)},
                { WinSectorSoundId, new ObjectPath(resourcePath, WinSectorSoundId)},
                { BgSoundId, new ObjectPath(resourcePath, BgSoundId)},
                { InnerWheelStopSoundId, new ObjectPath (resourcePath, InnerWheelStopSoundId)},
                { ExternalWheelStopSoundId, new ObjectPath (resourcePath, ExternalWheelStopSoundId)},
                { SoundTickerId, new ObjectPath (resourcePath, SoundTickerId)},

                { SpecialSector, new ObjectPath(resourcePath, SpecialSector) },
                { FreeSpinsBgAnimId, new ObjectPath(resourcePath, FreeSpinsBgAnimId) },
                { FreeSpinsAnimTxtId, new ObjectPath(resourcePath, FreeSpinsAnimTxtId) },

            };
        }
    }
}
