/*
 * Holds the two-wheel game's ids, state and sound names, sector counts and name patterns. It also
 * provides the static resource table and the per-wheel rotation animation factories that
 * SellFarmMiniGameConfiguration uses when building the container.
 */
using System.Collections.Generic;
using BRITEVEX.AnimationBuilder.Contracts.ActionFactories;
using BRITEVEX.AnimationBuilder.Implementation.ActionFactories;
using BRITEVEX.AnimationBuilder.Implementation.ResourceProviders;

namespace OneClickMiniGame.MiniGameContainers.SellFarmMiniGameContainer {
    public static class SellFarmMiniGameConstants {
        /// <summary>
        /// Sets how many segment_external_ and txt_coins_ entries are generated, and the outer
        /// wheel factory's sector count.
        /// </summary>
        public const int OuterWheelSectorCount = 8;
        /// <summary>
        /// Sets how many wheel_inner_segment_ and segment_ entries are generated, and the inner
        /// wheel factory's sector count.
        /// </summary>
        public const int InnerWheelSectorCount = 4;

        /// <summary>
        /// This id and InnerWheelItemId key both the resource table and the rotation factory table.
        /// </summary>
        public const string OuterWheelItemId = "wheel_0";
        public const string InnerWheelItemId = "wheel_1";

        public const string MainAnimationId = "main";
        public const string RootObjectId = "root";

        /// <summary>
        /// Same text as the input processor's "item_{0}" pattern formatted with index 0.
        /// </summary>
        public const string SpinButtonId = "item_0";

        public const string AnimState = "anim";
        public const string OuterWheelEndState = "anim_end_1";
        public const string InnerWheelEndState = "anim_end_2";
        public const string ShowState = "show";
        public const string DisState = "dis";
        public const string PlaytState = "play";

        public const string WinAllState = "black";

        public const string WinOuterSectorSound = "sound_prize_1";
        public const string WinInnerSectorSound = "sound_prize_2";
        public const string WinAllSectorSound = "sound_win_all";

        public const string SoundTicker = "sound_ticker";

        /// <summary>
        /// Repeated as a literal in SellFarmMiniGameConfiguration; the two must stay identical.
        /// </summary>
        public const string MiniGameResourcePath = @"MultiWheelGameModule/MultiWheelGame_0/scene@.object";
        public const string WheelSectorItemsTextPattern = "txt_coins_{0}";
        public const string OuterWheelSectorPattern = "segment_external_{0}";
        public const string InnerWheelSectorPattern = "wheel_inner_segment_{0}";
        public const string InnerWheelStatePattern = "segment_{0}";

        public const string AssetTag = "multi_wheels_minigame";
        public const string MiniGameHolderId = "MultiWheelsMinigameHolder";
        /// <summary>
        /// nameof makes the value the text "SellFarmShowWinDialoguePopupEvent".
        /// </summary>
        public const string SellFarmShowWinDialoguePopupEvent = nameof(SellFarmShowWinDialoguePopupEvent);

        /// <summary>
        /// Contains only the fixed ids; the per-index ids are added in
        /// SellFarmMiniGameConfiguration.GetResourceIdMapping, and none of the generated keys
        /// collide with these nine.
        /// </summary>
        public static readonly Dictionary<string, ObjectPath> ResourceIdMapping = new Dictionary<string, ObjectPath> {
            {
                OuterWheelItemId,
                new ObjectPath(MiniGameResourcePath, OuterWheelItemId)
            },
            {
                InnerWheelItemId,
                new ObjectPath(MiniGameResourcePath, InnerWheelItemId)
            },
            {
                MainAnimationId,
                new ObjectPath(MiniGameResourcePath, MainAnimationId)
            },
            {
                WinAllSectorSound,
                new ObjectPath(MiniGameResourcePath, WinAllSectorSound)
            },
            {
                WinOuterSectorSound,
                new ObjectPath(MiniGameResourcePath, WinOuterSectorSound)
            },
            {
                WinInnerSectorSound,
                new ObjectPath(MiniGameResourcePath, WinInnerSectorSound)
            },
            {
                SoundTicker,
                new ObjectPath(MiniGameResourcePath, SoundTicker)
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
        /// Keyed by wheel id. Each factory gets its own wheel id and sector count (8 outer, 4
        /// inner), and the remaining arguments are positional and differ between the two wheels.
        /// </summary>
        public static readonly Dictionary<string, ISectorWheelRotationAnimationFactory> SectorWheelRotationAnimationProvider =
            new Dictionary<string, ISectorWheelRotationAnimationFactory> {
                {
                    OuterWheelItemId, new SectorWheelRotationAnimationFactory(OuterWheelItemId, OuterWheelSectorCount, true, 3500f, 100f, 0.6f, 3f, 2f, 10f, true, 11.25f, 0.5f, false, "")
                },
                {
                    InnerWheelItemId, new SectorWheelRotationAnimationFactory(InnerWheelItemId, InnerWheelSectorCount, true, 4000f, 200f, 0.3f, 3f, 2f, 10f, false, 22.50f, 0.5f, false, "")
                }
            };
    }
}
