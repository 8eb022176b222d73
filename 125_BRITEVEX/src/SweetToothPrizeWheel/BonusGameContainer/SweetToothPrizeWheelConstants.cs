/*
 * Holds the ids of scene objects, sounds and events that the builders and input processor use to
 * address the prize-wheel scene. ResourceIdMapping resolves each id to an object in one of two
 * scene files: the main wheel scene or the end popup. SectorWheelRotationAnimationProvider
 * supplies the rotation setup for the object whose id is "wheel". An id used in a builder call has
 * to be present in ResourceIdMapping and, for the wheel, in the rotation provider too.
 */
using System.Collections.Generic;
using BRITEVEX.AnimationBuilder.Contracts.ActionFactories;
using BRITEVEX.AnimationBuilder.Implementation.ActionFactories;
using BRITEVEX.AnimationBuilder.Implementation.ResourceProviders;

namespace BRITEVEX.SweetToothPrizeWheel.BonusGameContainer
{
    public class SweetToothPrizeWheelConstants
    {
        /// <summary>
        /// Dispatched at the end of the click response, after the end popup has been closed and
        /// reset.
        /// </summary>
        public const string LaunchCoinGrabEvent = "LaunchSweetToothFactoryCoinGrabEvent";
        public const string BonusGameHolderId = "FeatureTopMostHolder";
        public const string AssetsTag = "sweet_tooth_prize_wheel";

        public const string Main = "main";
        
        public const string Wheel = "wheel";
        /// <summary>
        /// Filled with a sector index from 0 to 7, for example item_txt_3. Sector 8 uses
        /// item_txt_0.
        /// </summary>
        public const string WheelSectorTextTemplate = "item_txt_{0}";
        
        public const string MiniGame = "MiniGame";
        public const string MiddleElements = "middleElements";
        
        public const string GrabButtonText = "txt_Win_Grab"; 
        public const string SpinButtonText = "txt_Win_Spin";
        
        public const string Arrow = "arrow";
        public const string IntroBox = "introBox";
        public const string SpinButton = "btn_spin";
        public const string GrabButton = "btn_grab";
        public const string Wins = "wins";
        public const string Shadow = "shadow";

        public const string SoundBg = "sound_bg";
        public const string SoundSpin = "sound_spin";
        public const string SoundWinAll = "sound_winAll";
        public const string SoundVoiceOverWheel = "sound_wheelVO";
        /// <summary>
        /// Filled with a random index below SoundVoiceOverWheelStateCount, giving VO_0 to VO_3.
        /// </summary>
        public const string SoundVoiceOverWheelStateTemplate = "VO_{0}";
        public const int SoundVoiceOverWheelStateCount = 4;
        
        /// <summary>
        /// Passed to the rotation factory. The wheel stop index in the action builder stays within
        /// 0 to 7 because sector 8 is mapped to 0.
        /// </summary>
        private const int WheelSectorCount = 8;

        private const string BonusResourcePath = "WheelGameModule/SweetToothPrizeWheel/game/scene@.object";
        private const string BonusEndPopupResourcePath = "WheelGameModule/SweetToothPrizeWheel/game/sceneEnd.object";

        public const string EndPopup = "finish_popup";
        public const string BackToGameButtonId = "btn_backToGame";
        public const string TotalWinTxtId = "txt_totalWin";

        /// <summary>
        /// Lists both scene files: the wheel scene and the end popup.
        /// </summary>
        public static readonly string[] BonusResourcePaths =
        {
            BonusResourcePath,
            BonusEndPopupResourcePath
        };

        /// <summary>
        /// The key and the factory's first argument match the Wheel id used by the Start and Stop
        /// calls, and the sector count comes from WheelSectorCount.
        /// </summary>
        public static readonly Dictionary<string, ISectorWheelRotationAnimationFactory> SectorWheelRotationAnimationProvider = new Dictionary<string, ISectorWheelRotationAnimationFactory>
        {
            {
                "wheel", new SectorWheelRotationAnimationFactory(
                    "wheel",
                    WheelSectorCount,
                    true,
                    4000,
                    2000,
                    0.36f,
                    3f,
                    2,
                    10,
                    false,
                    0, 
                    0.8f,
                    false,
                    "")
            }
        };

        /// <summary>
        /// Most keys are the same as the object names inside the files. The end popup text, popup
        /// and back button resolve in the end popup file, and everything else resolves in the wheel
        /// scene.
        /// </summary>
        public static readonly Dictionary<string, ObjectPath> ResourceIdMapping = new Dictionary<string, ObjectPath>
        {
            {Main, new ObjectPath(BonusResourcePath, "main")},

            {Wheel, new ObjectPath(BonusResourcePath, "wheel")},
            
            {SoundBg, new ObjectPath(BonusResourcePath, "sound_bg")},
            {SoundSpin, new ObjectPath(BonusResourcePath, "sound_spin")},
            {SoundWinAll, new ObjectPath(BonusResourcePath, "sound_winAll")},
            {SoundVoiceOverWheel, new ObjectPath(BonusResourcePath, "sound_wheelVO")},

            {MiniGame, new ObjectPath(BonusResourcePath, "MiniGame")},
            {MiddleElements, new ObjectPath(BonusResourcePath, "middleElements")},
            {Arrow, new ObjectPath(BonusResourcePath, "arrow")},
            {IntroBox, new ObjectPath(BonusResourcePath, "introBox")},
            {SpinButton, new ObjectPath(BonusResourcePath, "btn_spin")},
            {GrabButton, new ObjectPath(BonusResourcePath, "btn_grab")},
            {Shadow, new ObjectPath(BonusResourcePath, "shadow")},
            {SpinButtonText, new ObjectPath(BonusResourcePath, "txt_Win_Spin")},
            {Wins, new ObjectPath(BonusResourcePath, "wins")},
            {GrabButtonText, new ObjectPath(BonusResourcePath, "txt_Win_Grab")},

            {string.Format(WheelSectorTextTemplate, "[0..7]"), new ObjectPath(BonusResourcePath, string.Format(WheelSectorTextTemplate, "[0..7]"))},
           
            {TotalWinTxtId, new ObjectPath(BonusEndPopupResourcePath, "txt_totalWin")},
            {EndPopup, new ObjectPath(BonusEndPopupResourcePath, "finish_popup")},
            {BackToGameButtonId, new ObjectPath(BonusEndPopupResourcePath, "btn_backToGame")}
        };
    }
}
