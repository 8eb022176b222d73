/*
 * Layers Smokin Rapid values over RapidChiliConstants. The scene paths, holder id, path list, id
 * mapping and reward map are redeclared with new, so the popup, button, text and sound ids stay
 * inherited while every path points into the SmokinRapidBonus folder. The class adds five jackpot
 * panel win node ids, a dispose event id and a ready-made panel info built from them. Members that
 * are not redeclared, such as DelayBeforeWinPopup and the state patterns, are shared with Rapid
 * Chili. Static members are not virtual, so reading RapidChiliConstants.BonusResourceIdMapping
 * always yields the Rapid Chili table.
 */
using System.Collections.Generic;
using BRITEVEX.AnimationBuilder.Implementation.ResourceProviders;
using BRITEVEX.Contracts.Slots;
using BRITEVEX.MatchThreeRapidChili.BonusGameContainer.Dto;

namespace BRITEVEX.MatchThreeRapidChili.BonusGameContainer
{
    public class SmokinRapidConstants : RapidChiliConstants
    {
        //README: Resource Paths
        public new const string MiniGameResourcePath = "MatchThreePrizes/SmokinRapidBonus/game/scene@.object";
        /// <summary>
        /// The inherited popup ids, such as rc_0, are reused; only the scene file that contains
        /// them changes.
        /// </summary>
        public new const string ZeroEndPopupResourcePath = "MatchThreePrizes/SmokinRapidBonus/game/scene_rc_0_@.object";
        public new const string OneEndPopupResourcePath = "MatchThreePrizes/SmokinRapidBonus/game/scene_rc_1_@.object";
        public new const string TwoEndPopupResourcePath = "MatchThreePrizes/SmokinRapidBonus/game/scene_rc_2_@.object";
        public new const string ThreeEndPopupResourcePath = "MatchThreePrizes/SmokinRapidBonus/game/scene_rc_3_@.object";
        public new const string FourEndPopupResourcePath = "MatchThreePrizes/SmokinRapidBonus/game/scene_rc_4_@.object";

        /// <summary>
        /// Inside this class the simple names resolve to the hiding constants. This array therefore
        /// lists the SmokinRapidBonus paths in the same order as the base array: the main scene
        /// first, then popups 0 to 4.
        /// </summary>
        public new static string[] BonusResourcePaths = new[]
            {MiniGameResourcePath, ZeroEndPopupResourcePath, OneEndPopupResourcePath, TwoEndPopupResourcePath, ThreeEndPopupResourcePath, FourEndPopupResourcePath};

        /// <summary>
        /// SmokinRapidBonusActionBuilder formats this pattern with a jackpot type index. Indexes 0
        /// to 4 produce the ids below, and any other index produces an id with no entry in
        /// BonusResourceIdMapping.
        /// </summary>
        public const string JackpotPanelWinAnimPattern = "jackpot_win_anim_bonus_sr{0}";
        public const string JackpotPanelWinAnim0 = "jackpot_win_anim_bonus_sr0";
        public const string JackpotPanelWinAnim1 = "jackpot_win_anim_bonus_sr1";
        public const string JackpotPanelWinAnim2 = "jackpot_win_anim_bonus_sr2";
        public const string JackpotPanelWinAnim3 = "jackpot_win_anim_bonus_sr3";
        public const string JackpotPanelWinAnim4 = "jackpot_win_anim_bonus_sr4";

        /// <summary>
        /// This value is used both as the configuration HolderId and as the holder id of
        /// JackpotPanelInfo.
        /// </summary>
        public new const string BonusGameHolderId = "FeatureTopMostHolder";

        /// <summary>
        /// SmokinRapidBonusActionBuilder sends this id in the remove event, and JackpotPanelInfo
        /// stores it as DisposeEventId, so both refer to the same panel.
        /// </summary>
        public const string DisposeJackpotPanelEvent = "DisposeSmokinRapidJackpotPanel";

        /// <summary>
        /// This table has the same entries as the base table, resolved against the SmokinRapidBonus
        /// paths, plus the five win animation nodes, all of them in the main game scene.
        /// </summary>
        public new static Dictionary<string, ObjectPath> BonusResourceIdMapping = new Dictionary<string, ObjectPath>
        {
            // Game
            {BonusMainElement, new ObjectPath(MiniGameResourcePath, BonusMainElement)},

            {ZeroEndPopup, new ObjectPath(ZeroEndPopupResourcePath, ZeroEndPopup)},
            {ZeroBackToGameButtonId, new ObjectPath(ZeroEndPopupResourcePath, ZeroBackToGameButtonId)},
            {ZeroTotalWinTxtId, new ObjectPath(ZeroEndPopupResourcePath, ZeroTotalWinTxtId)},

            {OneEndPopup, new ObjectPath(OneEndPopupResourcePath, OneEndPopup)},
            {OneBackToGameButtonId, new ObjectPath(OneEndPopupResourcePath, OneBackToGameButtonId)},
            {OneTotalWinTxtId, new ObjectPath(OneEndPopupResourcePath, OneTotalWinTxtId)},

            {TwoEndPopup, new ObjectPath(TwoEndPopupResourcePath, TwoEndPopup)},
            {TwoBackToGameButtonId, new ObjectPath(TwoEndPopupResourcePath, TwoBackToGameButtonId)},
            {TwoTotalWinTxtId, new ObjectPath(TwoEndPopupResourcePath, TwoTotalWinTxtId)},

            {ThreeEndPopup, new ObjectPath(ThreeEndPopupResourcePath, ThreeEndPopup)},
            {ThreeBackToGameButtonId, new ObjectPath(ThreeEndPopupResourcePath, ThreeBackToGameButtonId)},
            {ThreeTotalWinTxtId, new ObjectPath(ThreeEndPopupResourcePath, ThreeTotalWinTxtId)},

            {FourEndPopup, new ObjectPath(FourEndPopupResourcePath, FourEndPopup)},
            {FourBackToGameButtonId, new ObjectPath(FourEndPopupResourcePath, FourBackToGameButtonId)},
            {FourTotalWinTxtId, new ObjectPath(FourEndPopupResourcePath, FourTotalWinTxtId)},

            //README: Bonus game indexes
            {"item_[0..20]", new ObjectPath(MiniGameResourcePath, "item_[0..20]")},

            //README: Sound Ids
            {BgSoundElement, new ObjectPath(MiniGameResourcePath, BgSoundElement)},
            {IntroSoundElement, new ObjectPath(MiniGameResourcePath, IntroSoundElement)},
            {WinSoundElement, new ObjectPath(MiniGameResourcePath, WinSoundElement)},
            {ClickSoundElement, new ObjectPath(MiniGameResourcePath, ClickSoundElement)},
            
            {JackpotPanelWinAnim0, new ObjectPath(MiniGameResourcePath, JackpotPanelWinAnim0)},
            {JackpotPanelWinAnim1, new ObjectPath(MiniGameResourcePath, JackpotPanelWinAnim1)},
            {JackpotPanelWinAnim2, new ObjectPath(MiniGameResourcePath, JackpotPanelWinAnim2)},
            {JackpotPanelWinAnim3, new ObjectPath(MiniGameResourcePath, JackpotPanelWinAnim3)},
            {JackpotPanelWinAnim4, new ObjectPath(MiniGameResourcePath, JackpotPanelWinAnim4)}
        };

        /// <summary>
        /// The content equals the base map but is a separate instance, and it has entries only for
        /// reward indexes 0 to 4.
        /// </summary>
        public new static Dictionary<int, string[]> MapRewardIndexToEndPopupData = new Dictionary<int, string[]>
        {
            {0, new[] {ZeroEndPopup, ZeroBackToGameButtonId, ZeroTotalWinTxtId}},
            {1, new[] {OneEndPopup, OneBackToGameButtonId, OneTotalWinTxtId}},
            {2, new[] {TwoEndPopup, TwoBackToGameButtonId, TwoTotalWinTxtId}},
            {3, new[] {ThreeEndPopup, ThreeBackToGameButtonId, ThreeTotalWinTxtId}},
            {4, new[] {FourEndPopup, FourBackToGameButtonId, FourTotalWinTxtId}}
        };

        /// <summary>
        /// Ten keys point to five text ids: each smokinRapid key and the smokinRapidSlotoQuest key
        /// with the same digit share one text node. For example, smokinRapid2 and
        /// smokinRapidSlotoQuest2 both map to txt_jackpot_sr2. Because the field is static
        /// readonly, every user of it shares this one instance.
        /// </summary>
        public static readonly IAdditionalPersonalJackpotPanelInfo JackpotPanelInfo =
            new SmokinRapidJackpotPanelInfo(BonusGameHolderId, new Dictionary<string, string>
                {
                    {"smokinRapid0", "txt_jackpot_sr0"},
                    {"smokinRapid1", "txt_jackpot_sr1"},
                    {"smokinRapid2", "txt_jackpot_sr2"},
                    {"smokinRapid3", "txt_jackpot_sr3"},
                    {"smokinRapid4", "txt_jackpot_sr4"},
                    {"smokinRapidSlotoQuest0", "txt_jackpot_sr0"},
                    {"smokinRapidSlotoQuest1", "txt_jackpot_sr1"},
                    {"smokinRapidSlotoQuest2", "txt_jackpot_sr2"},
                    {"smokinRapidSlotoQuest3", "txt_jackpot_sr3"},
                    {"smokinRapidSlotoQuest4", "txt_jackpot_sr4"}
                },
                DisposeJackpotPanelEvent);
    }
}
