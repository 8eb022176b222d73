/*
 * Collects the identifiers the wheel mini game shares across its builders and configuration: scene
 * object ids, state names, sound object ids, id patterns, the scene path, the asset tag and the
 * holder id. ResourceIdMapping maps the fixed ids to objects in the single scene, and the
 * configuration adds per-sector ids built from the patterns. SectorWheelRotationAnimationProvider
 * holds the rotation factory for the one wheel, keyed by the wheel's id.
 */
using System.Collections.Generic;
using BRITEVEX.AnimationBuilder.Contracts.ActionFactories;
using BRITEVEX.AnimationBuilder.Implementation.ActionFactories;
using BRITEVEX.AnimationBuilder.Implementation.ResourceProviders;

namespace OneClickMiniGame.MiniGameContainers.FarmFortuneFeedingAnimalsMiniGameContainer
{
    public static class FeedingAnimalsMiniGameConstants
    {
        /// <summary>
        /// Drives both the per-sector ids registered by the configuration and the wheel factory; a
        /// preview with more wedges than this would use segment and text ids that have no mapping.
        /// </summary>
        public const int SectorCount = 8;

        public const string WheelItemId = "wheel";
        public const string Background = "products";

        public const string WheelRedSectorColor = "red";
        public const string WheelWhiteSectorColor = "white";
        public const string WheelBlackSectorColor = "black";

        public const string WheelSectorPattern = "segment_{0}";
        /// <summary>
        /// This prefix is joined with a color and _{0} in the action builder, and the result must
        /// equal one of the three color patterns below.
        /// </summary>
        public const string WheelSectorTextPattern = "txt_coins_";
        /// <summary>
        /// Filled with the start model's BackgroundId, which comes from the response's targetType.
        /// </summary>
        public const string MiniGameBackgroundPattern = "product_{0}";
        public const string WheelRedSectorTextPattern = "txt_coins_red_{0}";
        public const string WheelWhiteSectorTextPattern = "txt_coins_white_{0}";
        public const string WheelBlackSectorTextPattern = "txt_coins_black_{0}";

        public const string MiniGameResourcePath = "WheelGameModule/WheelGame_0/scene@.object";
        public const string MiniGameShowWinDialoguePopupEvent = "MiniGameShowWinDialoguePopupEvent";

        public const string WinRegularSectorSound = "sound_prize";
        public const string WinAllSectorSound = "sound_win_all";
        public const string WheelShineSound = "sound_win_shine";

        public const string RootObjectId = "root";
        /// <summary>
        /// Doubles as the first clickable item, because the input processor's item pattern gives
        /// item_0 for index 0.
        /// </summary>
        public const string SpinButtonId = "item_0";

        public const string MainAnimationId = "main";

        /// <summary>
        /// State names set on scene objects; PlayState is applied to sound objects to play them.
        /// </summary>
        public const string PlayState = "play";
        public const string ShowState = "show";
        public const string AnimState = "anim";
        public const string DisState = "dis";
        public const string AnimEndState = "anim_end";

        public const string SoundTicker = "sound_ticker";

        public const string AssetTag = "single_wheel_minigame";
        public const string MiniGameHolderId = "SingleWheelMinigameHolder";

        /// <summary>
        /// Holds only the fixed ids; the configuration copies this dictionary and adds segment and
        /// text ids for each sector.
        /// </summary>
        public static readonly Dictionary<string, ObjectPath> ResourceIdMapping =
            new Dictionary<string, ObjectPath>
            {
                {
                    Background,
                    new ObjectPath(MiniGameResourcePath, Background)
                },
                {
                    WheelItemId,
                    new ObjectPath(MiniGameResourcePath, WheelItemId)
                },
                {
                    SoundTicker,
                    new ObjectPath(MiniGameResourcePath, SoundTicker)
                },
                {
                    MainAnimationId,
                    new ObjectPath(MiniGameResourcePath, MainAnimationId)
                },
                {
                    WheelShineSound,
                    new ObjectPath(MiniGameResourcePath, WheelShineSound)
                },
                {
                    WinAllSectorSound,
                    new ObjectPath(MiniGameResourcePath, WinAllSectorSound)
                },
                {
                    WinRegularSectorSound,
                    new ObjectPath(MiniGameResourcePath, WinRegularSectorSound)
                },
                {
                    RootObjectId,
                    new ObjectPath(MiniGameResourcePath, RootObjectId)
                },
                {
                    SpinButtonId,
                    new ObjectPath(MiniGameResourcePath, SpinButtonId)
                }
            };

        /// <summary>
        /// A static instance, so every container the configuration creates shares the same rotation
        /// factory.
        /// </summary>
        public static readonly Dictionary<string, ISectorWheelRotationAnimationFactory>
            SectorWheelRotationAnimationProvider = new Dictionary<string, ISectorWheelRotationAnimationFactory>
            {
                {
                    WheelItemId,
                    new SectorWheelRotationAnimationFactory(
                        WheelItemId,
                        SectorCount,
                        true,
                        4000f,
                        2000f,
                        0.36f,
                        3f,
                        2f,
                        10f,
                        true,
                        360f / SectorCount / 4f,
                        0.5f,
                        false,
                        "")
                }
            };
    }
}
