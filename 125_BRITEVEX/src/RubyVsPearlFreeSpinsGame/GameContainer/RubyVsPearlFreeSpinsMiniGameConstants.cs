namespace BRITEVEX.RubyVsPearlFreeSpinsGame.GameContainer
{
    using System.Collections.Generic;

    using AnimationBuilder.Contracts.ActionFactories;
    using AnimationBuilder.Implementation;
    using AnimationBuilder.Implementation.ActionFactories;
    using AnimationBuilder.Implementation.ResourceProviders;

    /// <summary>
    ///     Constants for MiniGame.RubyVsPearl.FreeSpinsMiniGame.
    /// </summary>
    public class RubyVsPearlFreeSpinsMiniGameConstants
    {
        /// <summary>
        ///     <see cref="ObjectPath"/> id mapping depends on scene objects.
        ///     Matches some string id to actual scene object path.
        /// </summary>
        public static Dictionary<string, ObjectPath> PickBonusIdMapping()
        {
            // Every key equals the child path passed to ObjectPath, so a lookup by id resolves to
            // the scene object of the same name. A suffix such as "[0..25]" stands for an indexed
            // range of objects. For example, "item_[0..25]" covers item_0 through item_25, which
            // is 26 entries even though MaxItemsCount is 25. A new scene id needs an entry here,
            // or it cannot be resolved. The "reel_N/wild_[0..4]" keys give five wild indicators
            // under each of four reels, which matches MaxWildReelsCount 5 and MaxGameFieldsCount
            // 4.
            return new Dictionary<string, ObjectPath>
                       {
                           { MainContainerId, new ObjectPath(SceneObjectPath, MainContainerId) },
                           { WheelItemId, new ObjectPath(SceneObjectPath, WheelItemId) },
                           { ButtonId, new ObjectPath(SceneObjectPath, ButtonId) },
                           { $"{SlideArrowIdPattern}[0..1]", new ObjectPath(SceneObjectPath, $"{SlideArrowIdPattern}[0..1]") },
                           { $"{ItemIdPattern}[0..25]", new ObjectPath(SceneObjectPath, $"{ItemIdPattern}[0..25]") },
                           { $"{WheelSectorIdPattern}[0..7]", new ObjectPath(SceneObjectPath, $"{WheelSectorIdPattern}[0..7]") },
                           { SegmentHighlightItemId, new ObjectPath(SceneObjectPath, SegmentHighlightItemId) },
                           { TotalCoinsWinContainerId, new ObjectPath(SceneObjectPath, TotalCoinsWinContainerId) },
                           { TotalSocialCoinsWinContainerId, new ObjectPath(SceneObjectPath, TotalSocialCoinsWinContainerId) },
                           { TotalCoinsWinTextId, new ObjectPath(SceneObjectPath, TotalCoinsWinTextId) },
                           { TotalSocialCoinsWinTextId, new ObjectPath(SceneObjectPath, TotalSocialCoinsWinTextId) },
                           { FreeSpinsTextId, new ObjectPath(SceneObjectPath, FreeSpinsTextId) },
                           { FreeSpinsTextContainerId, new ObjectPath(SceneObjectPath, FreeSpinsTextContainerId) },
                           { FlyItemContainerId, new ObjectPath(SceneObjectPath, FlyItemContainerId) },
                           { SocialCoinsFlyContainerId, new ObjectPath(SceneObjectPath, SocialCoinsFlyContainerId) },
                           { CoinsAnchorId, new ObjectPath(SceneObjectPath, CoinsAnchorId) },
                           { FreeSpinsAnchorId, new ObjectPath(SceneObjectPath, FreeSpinsAnchorId) },
                           { WildReelsAnchorId, new ObjectPath(SceneObjectPath, WildReelsAnchorId) },
                           { $"{GameFieldPinIdPattern}[0..7]", new ObjectPath(SceneObjectPath, $"{GameFieldPinIdPattern}[0..7]") },
                           { $"reel_0/{WildIndicationIdPattern}[0..4]", new ObjectPath(SceneObjectPath, $"reel_0/{WildIndicationIdPattern}[0..4]") },
                           { $"reel_1/{WildIndicationIdPattern}[0..4]", new ObjectPath(SceneObjectPath, $"reel_1/{WildIndicationIdPattern}[0..4]") },
                           { $"reel_2/{WildIndicationIdPattern}[0..4]", new ObjectPath(SceneObjectPath, $"reel_2/{WildIndicationIdPattern}[0..4]") },
                           { $"reel_3/{WildIndicationIdPattern}[0..4]", new ObjectPath(SceneObjectPath, $"reel_3/{WildIndicationIdPattern}[0..4]") },
                           { $"{ReelsIndicationIdPattern}[0..3]", new ObjectPath(SceneObjectPath, $"{ReelsIndicationIdPattern}[0..3]") },
                           { ArrowTransitionSoundId, new ObjectPath(SceneObjectPath, ArrowTransitionSoundId) },
                           { FreeGameIncrementSoundId, new ObjectPath(SceneObjectPath, FreeGameIncrementSoundId) },
                           { CardFlipSoundId, new ObjectPath(SceneObjectPath, CardFlipSoundId) },
                           { AddReelSoundId, new ObjectPath(SceneObjectPath, AddReelSoundId) },
                           { CoinsCollectedSoundId, new ObjectPath(SceneObjectPath, CoinsCollectedSoundId) },
                           { CardHighlightSoundId, new ObjectPath(SceneObjectPath, CardHighlightSoundId) },
                           { CardMoveSoundId, new ObjectPath(SceneObjectPath, CardMoveSoundId) },
                           { CollectionSoundId, new ObjectPath(SceneObjectPath, CollectionSoundId) },
                           { WheelStopSoundId, new ObjectPath(SceneObjectPath, WheelStopSoundId) },
                           { TickerSound, new ObjectPath(SceneObjectPath, TickerSound) },
                           { WheelSpinButtonSoundId, new ObjectPath(SceneObjectPath, WheelSpinButtonSoundId) },
                           { IntroSoundId, new ObjectPath(SceneObjectPath, IntroSoundId) },
                           { BgSoundId, new ObjectPath(SceneObjectPath, BgSoundId) },
                           { TickerId, new ObjectPath(SceneObjectPath, TickerId) }, 
                       };
        }

        /// <summary>
        /// Maps an item index to the slide arrow index, so item 11 uses arrow_0 and item 20 uses
        /// arrow_1. The values must stay within the "arrow_[0..1]" range mapped above.
        /// </summary>
        public static Dictionary<int, int> ItemsToSlideIdMap = new Dictionary<int, int>
                                                                   {
                                                                       { 11, 0 },
                                                                       { 20, 1 }
                                                                   };

        /// <summary>
        ///     Indexes which hold an value which should be doubled.
        /// </summary>
        public static List<int> DoubleRewardTypeCardsIds = new List<int>
                                                               {
                                                                   2, 4, 6, 7, 8, 10, 11, 12, 14, 16, 17, 19, 20,
                                                                   21, 23, 25
                                                               };

        /// <summary>
        /// The key is the number of game fields, from 1 to MaxGameFieldsCount. The values are
        /// pin_reel_aray_ indexes and must stay within the mapped range [0..7]. The number of pins
        /// equals the key; for example, 3 fields use pins 0, 1 and 6. A count with no entry here
        /// has no layout.
        /// </summary>
        public static Dictionary<int, int[]> GameFieldsCountToPinCentersMap = new Dictionary<int, int[]>
                                                                                  {
                                                                                      { 1, new[] { 3 } },
                                                                                      { 2, new[] { 2, 4 } },
                                                                                      { 3, new[] { 0, 1, 6 } },
                                                                                      { 4, new[] { 0, 1, 5, 7 } }
                                                                                  };

        /// <summary>
        ///     Matches indexes of wheel sectors to an multiply ids.
        /// </summary>
        public static Dictionary<int, int> SocialCoinsWheelSectorToMultiplierIdMap = new Dictionary<int, int>
                                                                                         {
                                                                                             { 0, 40 }, { 2, 20 },
                                                                                             { 5, 10 }
                                                                                         };

        /// <summary>
        /// Matches indexes of wheel sectors to an win ids.
        /// </summary>
        public static Dictionary<int, int> ItemsToWedgeIdMap = new Dictionary<int, int>
                                                                   {
                                                                       { 1, 7 }, { 2, 4 }, { 3, 3 }, { 4, 6 }, { 5, 1 },
                                                                       { 6, 7 }, { 7, 4 }, { 8, 3 }, { 9, 6 }, { 10, 1 },
                                                                       { 11, 7 }, { 12, 4 }, { 13, 3 }, { 14, 6 },
                                                                       { 15, 1 }, { 16, 7 }, { 17, 4 }, { 18, 3 },
                                                                       { 19, 6 }, { 20, 1 }, { 21, 7 }, { 22, 4 },
                                                                       { 23, 3 }, { 24, 6 }, { 25, 1 }, { 27, 0 },
                                                                       { 28, 2 }, { 29, 5 }
                                                                   };

        /// <summary>
        ///     Contains animation for wheel rotating.
        /// </summary>
        public static readonly Dictionary<string, ISectorWheelRotationAnimationFactory>
            WheelRotationAnimationFactories = new Dictionary<string, ISectorWheelRotationAnimationFactory>
                                                  {
                                                      {
                                                          WheelItemId, new SectorWheelRotationAnimationFactory(
                                                                           WheelItemId, 8, true, 800, 200,
                                                                           0.36f, 3, 1, 10, true)
                                                      }
                                                  };

        /// <summary>
        /// Used as a key string, so its text must match the key the data source uses exactly.
        /// </summary>
        public const string ValueModifier = "VALUE_MODIFIER";

        /// <summary>
        ///     Bundle tag for asset manager.
        /// </summary>
        public const string AssetsTag = "RubyVsPearlFreeSpinsMiniGame";

        /// <summary>
        ///     Scene object path for minigame container.
        /// </summary>
        public const string SceneObjectPath = "FreeSpinsGameModule/FreeSpinsGame_6/scene@.object";

        /// <summary>
        ///     Id for main game container.
        /// </summary>
        public const string MainContainerId = "game";

        /// <summary>
        ///     Id for wheel game item.
        /// </summary>
        public const string WheelItemId = "wheel";

        /// <summary>
        ///     Id for segment highlighting item.
        /// </summary>
        public const string SegmentHighlightItemId = "segment_win";

        /// <summary>
        ///     Id for total win animation container item.
        /// </summary>
        public const string TotalCoinsWinContainerId = "total_win_anim";

        /// <summary>
        ///     Id for total social win animation container item.
        /// </summary>
        public const string TotalSocialCoinsWinContainerId = "total_win_anim_0";

        /// <summary>
        ///     Id for total win text item.
        /// </summary>
        public const string TotalCoinsWinTextId = "txt_total_win";

        /// <summary>
        ///     Id for total social win text item.
        /// </summary>
        public const string TotalSocialCoinsWinTextId = "txt_total_win_0";

        /// <summary>
        ///     Id for free games text container item.
        /// </summary>
        public const string FreeSpinsTextContainerId = "txt_fs_anim";

        /// <summary>
        ///     Id for free games text item.
        /// </summary>
        public const string FreeSpinsTextId = "txt_fs";

        /// <summary>
        ///     Id for spin button item.
        /// </summary>
        public const string ButtonId = "ckx_btn";

        /// <summary>
        ///     Id for item flying container.
        /// </summary>
        public const string FlyItemContainerId = "fly_0";

        /// <summary>
        ///     Id for social coins flying container.
        /// </summary>
        public const string SocialCoinsFlyContainerId = "fly_1";

        /// <summary>
        ///     Id Pattern for slide arrows. Bundle item <c>arrow_0</c> contains one up arrow, <c>arrow_1</c> contains another one.
        /// </summary>
        public const string SlideArrowIdPattern = "arrow_";

        /// <summary>
        ///     Id for scene bonus game holder.
        /// </summary>
        public const string BonusGameHolderId = "FeatureTopMostHolder";

        /// <summary>
        ///     Pattern, which may be used for get reel indication games object paths.
        /// </summary>
        public const string ReelsIndicationIdPattern = "reel_";

        /// <summary>
        ///     Pattern, which may be used for get wild reel indications games object paths.
        /// </summary>
        public const string WildIndicationIdPattern = "wild_";

        /// <summary>
        ///     Pattern, which may be used for get item games object paths.
        /// </summary>
        public const string ItemIdPattern = "item_";

        /// <summary>
        ///     Pattern, which may be used for get wheel sectors games object paths.
        /// </summary>
        public const string WheelSectorIdPattern = "segment_";

        /// <summary>
        ///     Id for anchor for coins flying effect.
        /// </summary>
        public const string CoinsAnchorId = "pin_coins_txt";

        /// <summary>
        ///     Id for anchor for wild reel flying effect.
        /// </summary>
        public const string WildReelsAnchorId = "pin_wild_reel";

        /// <summary>
        ///     Id for anchor for free games flying effect.
        /// </summary>
        public const string FreeSpinsAnchorId = "pin_fs";

        /// <summary>
        ///     Pattern, which may be used for get game fields anchors games object paths.
        /// </summary>
        public const string GameFieldPinIdPattern = "pin_reel_aray_";

        /// <summary>
        ///     Id for root wheel ticker container.
        /// </summary>
        public const string TickerId = "ticker";

        /// <summary>
        ///     Id for arrow transition sound.
        /// </summary>
        public const string ArrowTransitionSoundId = "sound_arrow_transition";

        /// <summary>
        ///     Id for free game increment sound.
        /// </summary>
        public const string FreeGameIncrementSoundId = "sound_free_game_increment";

        /// <summary>
        ///     Id for card flip sound.
        /// </summary>
        public const string CardFlipSoundId = "sound_card_flip";

        /// <summary>
        ///     Id for reel adding sound.
        /// </summary>
        public const string AddReelSoundId = "sound_add_reel_collected";

        /// <summary>
        ///     Id for coins collecting sound.
        /// </summary>
        public const string CoinsCollectedSoundId = "sound_coins_collected";

        /// <summary>
        ///     Id for border highlighting sound.
        /// </summary>
        public const string CardHighlightSoundId = "sound_card_highlighting";

        /// <summary>
        ///     Id for items moving sound.
        /// </summary>
        public const string CardMoveSoundId = "sound_card_move";

        /// <summary>
        ///     Id for card collecting sound.
        /// </summary>
        public const string CollectionSoundId = "sound_collection";

        /// <summary>
        ///     Id for wheel stopping sound.
        /// </summary>
        public const string WheelStopSoundId = "sound_wheel_stop";

        /// <summary>
        ///     Id for wheel ticker sound.
        /// </summary>
        public const string TickerSound = "sound_ticker";

        /// <summary>
        ///     Id for spin button sound.
        /// </summary>
        public const string WheelSpinButtonSoundId = "sound_wheel_spin_button";

        /// <summary>
        ///     Id for intro sound.
        /// </summary>
        public const string IntroSoundId = "intro_sound";

        /// <summary>
        ///     Id for background sound.
        /// </summary>
        public const string BgSoundId = "bg_sound";

        /// <summary>
        ///     Id of resting state.
        /// </summary>
        public const string InGameStateId = "ingame";

        /// <summary>
        ///     Id of intro state.
        /// </summary>
        public const string IntroStateId = "intro";

        /// <summary>
        ///     Id of restoring state.
        /// </summary>
        public const string RestoringStateId = "restoring";

        /// <summary>
        ///     Id of wining state.
        /// </summary>
        public const string WinStateId = "win";

        /// <summary>
        ///     Id of back side animation state.
        /// </summary>
        public const string AnimStateId = "anim";

        /// <summary>
        ///     Id of card animation state.
        /// </summary>
        public const string FlipStateId = "flip";

        /// <summary>
        ///     Id of default item state.
        /// </summary>
        public const string DefaultStateId = "default";

        /// <summary>
        ///     Id of static item state.
        /// </summary>
        public const string StaticStateId = "static";

        /// <summary>
        ///     Id of item highlighting state.
        /// </summary>
        public const string HighlightStateId = "highlight";

        /// <summary>
        ///     Id of item dimmed state.
        /// </summary>
        public const string DimmedStateId = "dim";

        /// <summary>
        ///     Id of empty item state.
        /// </summary>
        public const string EmptyStateId = "empty";

        /// <summary>
        ///     Id of item flying state.
        /// </summary>
        public const string FlyStateId = "fly";

        /// <summary>
        ///     Id of initial state.
        /// </summary>
        public const string StartGameStateId = "start_game";

        /// <summary>
        ///     General postfix for coins game state id.
        /// </summary>
        public const string CoinsStatePostfix = "_coins";

        /// <summary>
        ///     Maximum count of wild reels.
        /// </summary>
        public const int MaxWildReelsCount = 5;

        /// <summary>
        ///     Maximum count of field.
        /// </summary>
        public const int MaxGameFieldsCount = 4;

        /// <summary>
        ///     Maximum count of items.
        /// </summary>
        public const int MaxItemsCount = 25;

        /// <summary>
        ///     General fly time.
        /// </summary>
        public const int FlyIconTime = 200;

        /// <summary>
        ///     Default multiplier value.
        /// </summary>
        public const int DefaultCoinsMultiplier = 2;

        /// <summary>
        ///     General final delay.
        /// </summary>
        public const int FinalDelay = 1500;

        /// <summary>
        ///     Item win animation delay.
        /// </summary>
        public const int ItemWinAnimationDelay = 1000;

        /// <summary>
        ///     Intro sound duration delay.
        /// </summary>
        public const int IntroSoundDurationDelay = 1000;

        /// <summary>
        ///     Intro screen delay.
        /// </summary>
        public const int IntroScreenDelay = 400;

        /// <summary>
        ///     Total win animation delay.
        /// </summary>
        public const int TotalWinAnimDelay = 500;

        /// <summary>
        ///     Coins win type.
        /// </summary>
        public const string CoinsMultiplierWinType = "COINS_MULTIPLIER";

        /// <summary>
        ///     Free games win type.
        /// </summary>
        public const string FreeSpinsWinType = "freeSpins";

        /// <summary>
        ///     Field array win type.
        /// </summary>
        public const string ReelArrayWinType = "zones";

        /// <summary>
        ///     Wild reels win type.
        /// </summary>
        public const string WildReelsWinType = "wildReels";
    }
}
