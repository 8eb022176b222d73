/*
 * Holds the string ids, state names, tuning numbers and resource table shared by the bonus wheel
 * builder and its configuration. ResourceIdMapping ties each id used in the animations to an
 * object in one of two resource files, the main scene or the end popups. Apart from the root
 * entry, each object name equals its key, so renaming an id here renames the object it looks up.
 * SectorWheelRotationAnimationProvider gives each wheel id a rotation factory; both use eight
 * sectors and the same numbers and differ only in one boolean.
 */
using System.Collections.Generic;
using BRITEVEX.AnimationBuilder.Contracts.ActionFactories;
using BRITEVEX.AnimationBuilder.Implementation.ActionFactories;
using BRITEVEX.AnimationBuilder.Implementation.ResourceProviders;

namespace LucyCruiseBonusWheel
{
    public class LucyCruiseBonusWheelConstants
    {
        public const string BonusGameHolderId = "FeatureTopMostHolder";
        public const string AssetsTag = "lucy_cruise_bonus_wheel";
        public const string LucyCruiseInternalCurrencyWonEvent = "LucyCruiseInternalCurrencyWon";

        /// <summary>
        /// The spin button is kept untouchable during the intro preview.
        /// </summary>
        public const string SpinButtonId = "item_0";

        /// <summary>
        /// Used for the game's show and hide states, and also as the object behind the root key.
        /// </summary>
        public const string Game = "game";
        public const string OuterWheel = "wheel_1";
        /// <summary>
        /// Outer is wheel_1 and inner is wheel_0, and the text templates wheel1 and wheel0 follow
        /// the same numbering.
        /// </summary>
        public const string InnerWheel = "wheel_0";
        public const string IdleWheelFX = "wheelIdle_FX";
        public const string SpinWheelFX = "wheelSpin_FX";
        public const string WheelSupport = "wheelSupport";
        public const string OuterWheelTextTemplate = "wheel1_txt_{0}";
        public const string InnerWheelTextTemplate = "wheel0_txt_{0}";

        /// <summary>
        /// Added to the server's sector before the mod 8 when a wheel stops.
        /// </summary>
        public const int OuterWheelSectorOffset = 2;
        public const int InnerWheelSectorOffset = 1;

        public const string WheelSupportShowState = "showSupport";
        public const string WheelFXShowIdleState = "showIdle";
        public const string WheelFXShowSpinState = "showSpin";

        public const string SimpleDialogCoinsTxt = "txt_coins_simple";
        public const string GoldenDialogCoinsTxt = "txt_coins_golden";
        public const string SimpleDialogLucyCoinsTxt = "txt_travelCoins_simple";
        public const string GoldenDialogLucyCoinsTxt = "txt_travelCoins_golden";

        public const string SimpleEndPopup = "simpleWedgePopup";
        public const string GoldenEndPopup = "goldWedgePopup";

        public const string SimpleEndConfetti = "confetti0";
        public const string GoldenEndConfetti = "confetti1";

        public const string SimpleButtonBackToGame = "btn_backtogame_simple";
        public const string GoldenButtonBackToGame = "btn_backtogame_golden";

        // sound
        public const string BackgroundSound = "bg_sound";
        /// <summary>
        /// The golden end flow uses popupSound1 and confetti1; the simple flow uses index 0 of
        /// each.
        /// </summary>
        public const string EndGoldenPopupSound = "popupSound1";
        public const string EndSimplePopupSound = "popupSound0";
        public const string OuterWheelClick = "outer_wheel_1_click";
        public const string InnerWheelClick = "inner_wheel_1_click";
        public const string OuterWheelStop = "outer_wheel_stops";
        public const string InnerWheelStop = "inner_wheel_stops";
        public const string IntroVoiceoverSound = "intro_voiceover_sound";
        public const string SpinWheelSoundTemplate = "voiceover_sound{0}";
        /// <summary>
        /// Exclusive upper bound for the random voice-over index, so indices run from 0 to 2.
        /// </summary>
        public const int SoundVoiceOverWheelStateCount = 3;

        // resources
        private const string BonusResourcePath = "MultiWheel/LucysCruise/game/scene@.object";
        /// <summary>
        /// The end popups live in a separate resource file; both files are listed in
        /// BonusResourcePaths.
        /// </summary>
        private const string BonusEndPopupResourcePath = "MultiWheel/LucysCruise/game/WedgePopups.object";
        public static readonly string[] BonusResourcePaths =
        {
            BonusResourcePath,
            BonusEndPopupResourcePath
        };

        /// <summary>
        /// Shared by both wheels: it is the modulus for stop sectors and inner text ids, and it
        /// sets the size of the text range keys.
        /// </summary>
        public const int WheelSectorCount = 8;

        /// <summary>
        /// Range keys are built from the templates: with 8 sectors the outer key is
        /// wheel1_txt_[0..7], and with 3 voice-overs the sound key is voiceover_sound[0..2]. These
        /// cover the indexed ids the builder formats.
        /// </summary>
        public static readonly Dictionary<string, ObjectPath> ResourceIdMapping = new Dictionary<string, ObjectPath>
        {
            { BackgroundSound, new ObjectPath(BonusResourcePath, BackgroundSound) },
            { "root", new ObjectPath(BonusResourcePath, LucyCruiseBonusWheelConstants.Game) },
            { EndGoldenPopupSound, new ObjectPath(BonusEndPopupResourcePath, EndGoldenPopupSound) },
            { EndSimplePopupSound, new ObjectPath(BonusEndPopupResourcePath, EndSimplePopupSound) },
            { IntroVoiceoverSound, new ObjectPath(BonusResourcePath, IntroVoiceoverSound ) },
            { OuterWheelClick, new ObjectPath(BonusResourcePath, OuterWheelClick) },
            { InnerWheelClick, new ObjectPath(BonusResourcePath, InnerWheelClick) },
            { OuterWheelStop, new ObjectPath(BonusResourcePath, OuterWheelStop) },
            { InnerWheelStop, new ObjectPath(BonusResourcePath, InnerWheelStop) },
            { LucyCruiseBonusWheelConstants.Game, new ObjectPath(BonusResourcePath, LucyCruiseBonusWheelConstants.Game) },
            { InnerWheel, new ObjectPath(BonusResourcePath, InnerWheel) },
            { OuterWheel, new ObjectPath(BonusResourcePath, OuterWheel) },
            { SpinButtonId, new ObjectPath(BonusResourcePath, SpinButtonId) },
            { IdleWheelFX, new ObjectPath(BonusResourcePath, IdleWheelFX) },
            { SpinWheelFX, new ObjectPath(BonusResourcePath, SpinWheelFX) },
            { SimpleEndPopup, new ObjectPath(BonusEndPopupResourcePath, SimpleEndPopup) },
            { SimpleEndConfetti, new ObjectPath(BonusEndPopupResourcePath, SimpleEndConfetti) },
            { SimpleDialogCoinsTxt, new ObjectPath(BonusEndPopupResourcePath, SimpleDialogCoinsTxt) },
            { GoldenDialogCoinsTxt, new ObjectPath(BonusEndPopupResourcePath, GoldenDialogCoinsTxt) },
            { SimpleDialogLucyCoinsTxt, new ObjectPath(BonusEndPopupResourcePath, SimpleDialogLucyCoinsTxt) },
            { GoldenDialogLucyCoinsTxt, new ObjectPath(BonusEndPopupResourcePath, GoldenDialogLucyCoinsTxt) },
            { GoldenEndPopup, new ObjectPath(BonusEndPopupResourcePath, GoldenEndPopup) },
            { GoldenEndConfetti, new ObjectPath(BonusEndPopupResourcePath, GoldenEndConfetti) },
            { SimpleButtonBackToGame, new ObjectPath(BonusEndPopupResourcePath, SimpleButtonBackToGame) },
            { GoldenButtonBackToGame, new ObjectPath(BonusEndPopupResourcePath, GoldenButtonBackToGame) },
            { WheelSupport, new ObjectPath(BonusResourcePath, WheelSupport) },
            { string.Format(OuterWheelTextTemplate, $"[0..{WheelSectorCount-1}]"), new ObjectPath(BonusResourcePath, string.Format(OuterWheelTextTemplate, $"[0..{WheelSectorCount-1}]")) },
            { string.Format(InnerWheelTextTemplate, $"[0..{WheelSectorCount-1}]"), new ObjectPath(BonusResourcePath, string.Format(InnerWheelTextTemplate, $"[0..{WheelSectorCount-1}]")) },
            { string.Format(SpinWheelSoundTemplate, $"[0..{SoundVoiceOverWheelStateCount - 1}]"), new ObjectPath(BonusResourcePath, string.Format(SpinWheelSoundTemplate, $"[0..{SoundVoiceOverWheelStateCount - 1}]")) }
        };

        /// <summary>
        /// The arguments are positional and identical for both wheels except the third, true for
        /// inner and false for outer. 360 / 1000.0f is float division, giving 0.36.
        /// </summary>
        public static readonly Dictionary<string, ISectorWheelRotationAnimationFactory> SectorWheelRotationAnimationProvider =
            new Dictionary<string, ISectorWheelRotationAnimationFactory>
        {
            {
                InnerWheel, new SectorWheelRotationAnimationFactory(
                    LucyCruiseBonusWheelConstants.InnerWheel,
                    WheelSectorCount,
                    true,
                    4000f,
                    2000f,
                    360 / 1000.0f,
                    3f,
                    2f,
                    10f)
            },
            {
                OuterWheel, new SectorWheelRotationAnimationFactory(
                    LucyCruiseBonusWheelConstants.OuterWheel,
                    WheelSectorCount,
                    false,
                    4000f,
                    2000f,
                    360 / 1000.0f,
                    3f,
                    2f,
                    10f)
            }
        };
    }
}
