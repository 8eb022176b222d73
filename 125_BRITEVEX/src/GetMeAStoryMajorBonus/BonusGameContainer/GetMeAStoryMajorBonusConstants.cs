/*
 * Holds the scene object ids, state names, sound ids, wheel data and resource paths used by the
 * bonus's action builder and input processor. The builder fills the id patterns with indices or
 * values through string.Format, and GameFields.Length sets the largest outer-wheel value that gets
 * its own reel state. Static fields are initialized in textual order, so ResourcePath must stay
 * above BonusResourcePaths and ResourceIdMapping, which read it.
 */
using System.Collections.Generic;
using BRITEVEX.AnimationBuilder.Contracts.ActionFactories;
using BRITEVEX.AnimationBuilder.Implementation.ActionFactories;
using BRITEVEX.AnimationBuilder.Implementation.ResourceProviders;

namespace BRITEVEX.GetMeAStoryMajorBonus.BonusGameContainer
{
    public class GetMeAStoryMajorBonusConstants
    {
        public const string InnerWheelId = "wheel_0";
        public const string InnerSoundTickerId = "sound_ticker_0";
        /// <summary>
        /// Formatted with GameFields.Length by the click response, giving win4.
        /// </summary>
        public const string WinSectorPattern = "win{0}";
        public const string ExternalWheelId = "wheel_1";
        public const string ExternalSoundTickerId = "sound_ticker_1";
        public const string ShadowWheelId = "shadow_weel";
        public const string ShadowBgId = "shadow_bg";
        /// <summary>
        /// Formatted with the index of an inner wheel value, e.g. wheel_txt_3.
        /// </summary>
        public const string InnerWheelTxtPattern = "wheel_txt_{0}";
        /// <summary>
        /// Prefixes inner wheel values, so a value of 2 is shown as x2.
        /// </summary>
        public const string MultiplierPattern = "x{0}";
        /// <summary>
        /// Formatted with the outer value string itself, so a value of 3 selects state reel3.
        /// </summary>
        public const string OuterWheelReelPattern = "reel{0}";
        /// <summary>
        /// Serves as both the text target and the state target of each outer slot, and its index-0
        /// form is the object the click response waits on.
        /// </summary>
        public const string OuterWheelTxtPattern = "wheel_anim_{0}";
        public const string FsTxtId = "txt_freeSpins";
        public const string FsTxtControlId = "font_anim";
        public const string FlySpinsId = "fly";
        public const string BtnFxId = "btn_sparkles";
        public const string WinShimerId = "win_shimmer";
        public const string WinShimerSmallId = "win_shimmer_small";
        public const string ShowState = "show";
        public const string Shadow0State = "inner0";
        public const string Shadow0StaticState = "static0";
        public const string Shadow1State = "inner1";
        public const string HideState = "hide";
        public const string PlayState = "play";
        public const string DisState = "dis";
        /// <summary>
        /// Used by the input processor when it enables the start button.
        /// </summary>
        public const string UpState = "up";

        public const string StartBtnId = "btn_start";
        public const string RootControlId = "game";

        public const string SoundWheelStopId = "sound_wheel_stop_and_highlighting";
        public const string SoundIncrementId = "sound_free_spins_number_increment";
        public const string SoundBgId = "sound_bg";
        public const string SoundWheelAppearId = "sound_bonus_wheel_appears";
        public const string SoundShineAppearId = "sound_Idle_shine";
        public const string SoundOuterTickerId = "sound_outer_wheel_rotation";
        public const string SoundInnerTickerId = "sound_inner_wheel_rotation";
        public const string SoundAddFreeSpinsId = "sound_add_free_spins";

        /// <summary>
        /// Delay between the appear sound and the shine sound in the preview.
        /// </summary>
        public const int SoundWheelAppearLenghtInMs = 1600;

        /// <summary>
        /// Sector count given to both wheel factories; it matches the eight ids in each item array
        /// below.
        /// </summary>
        public const int WheelSectorCount = 8;

        /// <summary>
        /// Only its length, 4, is read by the builder: it caps outer-wheel values and names the win
        /// state.
        /// </summary>
        public static readonly int[] GameFields = {1, 2, 3, 4};
        public static readonly int[] IdItemsForInnerWheel = {8, 9, 10, 11, 12, 13, 14, 15};

        /// <summary>
        /// Maps each round id to its eight outer-wheel item ids. FirstRoundId and SecondRoundId are
        /// constants, so they can be used here even though they are declared below.
        /// </summary>
        public static readonly Dictionary<int, int[]> IdItemsForOuterWheelByRoundId = new Dictionary<int, int[]>
        {
            {FirstRoundId, new[] {0, 1, 2, 3, 4, 5, 6, 7}},
            {SecondRoundId, new[] {16, 17, 18, 19, 20, 21, 22, 23}}
        };

        public const int FirstRoundId = 0;
        public const int SecondRoundId = 1;

        /// <summary>
        /// One factory per wheel, keyed by wheel id. The two entries differ only in the wheel id,
        /// the third argument, the float argument and the ticker sound id.
        /// </summary>
        public static readonly Dictionary<string, ISectorWheelRotationAnimationFactory> SectorWheelRotationAnimationProvider = new Dictionary
        <string, ISectorWheelRotationAnimationFactory>
        {
            {
                ExternalWheelId,
                new SectorWheelRotationAnimationFactory
                (
                    ExternalWheelId,
                    WheelSectorCount,
                    true,
                    4000,
                    2000,
                    0.7f,
                    3,
                    1,
                    10,
                    true,
                    5,
                    1,
                    false,
                    ExternalSoundTickerId
                )
            },
            {
                InnerWheelId,
                new SectorWheelRotationAnimationFactory
                (
                    InnerWheelId,
                    WheelSectorCount,
                    false,
                    4000,
                    2000,
                    0.5f,
                    3,
                    1,
                    10,
                    true,
                    5,
                    1,
                    false,
                    InnerSoundTickerId
                )
            }
        };

        /// <summary>
        /// Read by the two initializers below, so it must be assigned before them.
        /// </summary>
        public static string ResourcePath = "MultiWheel/GetMeAStory/game/scene@.object";

        public static string[] BonusResourcePaths = new[]
        {
            ResourcePath
        };

        /// <summary>
        /// Maps each id to an ObjectPath in the same scene resource. The two wheel label entries
        /// use keys built from the literal text [0..7], such as wheel_txt_[0..7], rather than from
        /// single indices.
        /// </summary>
        public static Dictionary<string, ObjectPath> ResourceIdMapping = new
            Dictionary<string, ObjectPath>
            {
                {RootControlId, new ObjectPath(ResourcePath, RootControlId)},
                {StartBtnId, new ObjectPath(ResourcePath, StartBtnId)},
                {FlySpinsId, new ObjectPath(ResourcePath, FlySpinsId)},
                {InnerWheelId, new ObjectPath(ResourcePath, InnerWheelId)},
                {ExternalWheelId, new ObjectPath(ResourcePath, ExternalWheelId)},
                {ShadowWheelId, new ObjectPath(ResourcePath, ShadowWheelId)},
                {ShadowBgId, new ObjectPath(ResourcePath, ShadowBgId)},
                {FsTxtControlId, new ObjectPath(ResourcePath, FsTxtControlId)},
                {BtnFxId, new ObjectPath(ResourcePath, BtnFxId)},
                {string.Format(InnerWheelTxtPattern, "[0..7]"), new ObjectPath(ResourcePath, string.Format(InnerWheelTxtPattern, "[0..7]"))},
                {string.Format(OuterWheelTxtPattern, "[0..7]"), new ObjectPath(ResourcePath, string.Format(OuterWheelTxtPattern, "[0..7]"))},
                {FsTxtId, new ObjectPath(ResourcePath, FsTxtId)},
                {WinShimerId, new ObjectPath(ResourcePath, WinShimerId)},
                {ExternalSoundTickerId, new ObjectPath(ResourcePath, ExternalSoundTickerId)},
                {InnerSoundTickerId, new ObjectPath(ResourcePath, InnerSoundTickerId)},
                {WinShimerSmallId, new ObjectPath(ResourcePath, WinShimerSmallId)},
                {SoundWheelStopId, new ObjectPath(ResourcePath, SoundWheelStopId)},
                {SoundIncrementId, new ObjectPath(ResourcePath, SoundIncrementId)},
                {SoundBgId, new ObjectPath(ResourcePath, SoundBgId)},
                {SoundWheelAppearId, new ObjectPath(ResourcePath, SoundWheelAppearId)},
                {SoundShineAppearId, new ObjectPath(ResourcePath, SoundShineAppearId)},
                {SoundOuterTickerId, new ObjectPath(ResourcePath, SoundOuterTickerId)},
                {SoundInnerTickerId, new ObjectPath(ResourcePath, SoundInnerTickerId)},
                {SoundAddFreeSpinsId, new ObjectPath(ResourcePath, SoundAddFreeSpinsId)},
            };
    }
}
