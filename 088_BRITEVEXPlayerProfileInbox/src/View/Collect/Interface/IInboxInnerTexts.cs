/*
 * Supplies the localized strings and the two text containers that an inner inbox item needs;
 * IInboxInnerPresenter.UpdateView receives it as its texts argument. Members are named by the line
 * they belong to, Line0 or Line1, matching the Line0Texts and Line1Texts containers. Members
 * ending in Format are typed as plain string like the rest, so any slots for values live in the
 * string contents and must agree with whatever code formats them.
 */
using Monosyne.Scene.V3;
namespace BRITEVEX.PlayerProfile.Inbox.View.Collect.Interface
{
    public interface IInboxInnerTexts
    {
        /// <summary>
        /// Container node for the first line's text. It is exposed as a scene node rather than a
        /// string, so the consumer works with the node itself.
        /// </summary>
        ContainerNode Line0Texts { get; }

        /// <summary>
        /// Container node for the second line; the counterpart of Line0Texts.
        /// </summary>
        ContainerNode Line1Texts { get; }

        /// <summary>
        /// The Line0 strings start here. Their order in this interface has no effect at run time,
        /// because properties are reached by name.
        /// </summary>
        string Line0InnerItemCashbackBonusGCPText { get; }

        string Line0InnerItemCashbackPromoBonusGCPText { get; }

        string Line0InnerItemCashbackInitialBonusGCPText { get; }

        string Line0InnerItemMysteryGiftFeatureNameText { get; }

        string Line0InnerItemGiftLucyText { get; }

        string Line0InnerItemContestPrizeGiftText { get; }

        string Line0InnerItemBlastGameRecoveryGiftJackpotText { get; }

        string Line0InnerItemBlastGameRecoveryGiftNameText { get; }

        string Line0InnerItemPachinkoClassicText { get; }

        string Line0InnerItemPachinkoHeatText { get; }

        string Line0InnerItemMysteryGiftRecoveryBonusText { get; }

        string Line0InnerItemStampCardsGCPBonusText { get; }

        string Line0InnerItemDailyMissionsGiftNameText { get; }

        string Line0InnerItemSuperDashGiftNameText { get; }

        string Line0InnerItemDashBarGiftNameText { get; }

        string Line0InnerItemLeprechaunBonusText { get; }

        string Line0InnerItemRewardedVideoText { get; }

        string Line0InnerItemCashbackGoldenBonusText { get; }

        string Line0InnerItemSlotoCardsBingoBonusText { get; }

        string Line0InnerItemGCPSlotoClansBonusText { get; }

        string Line0InnerItemGCPSlotoClansTradeText { get; }

        string Line0InnerItemSlotoClansTournamentsText { get; }

        string Line0InnerItemMiniGamesText { get; }

        string Line0InnerItemGCPSlotoClansChallengesText { get; }

        /// <summary>
        /// Some names, such as this one, repeat Text twice; refer to them by their exact spelling.
        /// </summary>
        string Line0InnerItemPachinkoRewardSkuTextText { get; }

        string Line0InnerItemRubyVsPearlSocialBonusText { get; }

        string Line0InnerItemMolezillaSocialBonusText { get; }

        string Line0InnerItemAuctionsText { get; }

        string Line0InnerItemAuctionsRewardSkuTextText { get; }

        string Line0InnerItemTrophiesText { get; }

        string Line0InnerItemStarDiceBoosterPrizeText { get; }

        string Line0InnerItemGoldenSpinPrizeText { get; }

        string Line0InnerItemLottoBonusPremiumPrizeText { get; }

        string Line0InnerItemSilverLionTapGameText { get; }

        string Line0InnerItemShinyShowText { get; }

        string Line0InnerItemSlotoBucksRewardNameText { get; }

        string Line0InnerItemSlotomaniaTeamText { get; }

        string Line0InnerItemCasinoGuardText { get; }

        /// <summary>
        /// From here most members belong to Line1, but a few Line0 members appear further down, so
        /// scan by prefix rather than by position.
        /// </summary>
        string Line1CoinsNoEMarkTextFormat { get; }

        string Line1CashbackPromoBonusGCPTextFormat { get; }

        string Line1CashbackInitialBonusGCPTextFormat { get; }

        string Line1InnerItemMysteryGiftRecoveredText { get; }

        string Line1SentYouCoinsTextFormat { get; }

        string Line1InnerItemSentYouMysteryGiftText { get; }

        string Line1InnerItemGiftCardsTextText { get; }

        string Line1InnerItemPromoCodeText { get; }

        string Line1InnerItemDailyMissionsBunchOfPrizesText { get; }

        string Line1CoinsAndMoreTextFormat { get; }

        string Line1BlastGameRecoveryGiftCoinsTextFormat { get; }

        string Line1InnerItemBlastGameRecoveryGiftSlotoCardsText { get; }

        string Line1InnerItemPachinkoRewardPlayText { get; }

        string Line1StampCardsGCPBonusDescriptionTextFormat { get; }

        string Line1LeprechaunBonusTextFormat { get; }

        string Line1RewardedVideosBonusTextFormat { get; }

        string Line1CashbackGoldenBonusRewardTextFormat { get; }

        /// <summary>
        /// Three bingo format strings sit side by side, one each for bingo, total bingo and golden
        /// bingo; choose among them by name.
        /// </summary>
        string Line1SlotoCardsBingoBonusBingoTextFormat { get; }

        string Line1SlotoCardsBingoBonusTotalBingoTextFormat { get; }

        string Line1SlotoCardsBingoBonusGoldenBingoTextFormat { get; }

        string Line1InnerItemGCPSlotoClansTradeText { get; }

        string Line1GCPSlotoClansChallengesCoinsRewardTextFormat { get; }

        string Line1InnerItemGCPSlotoClansChallengesMidRewardText { get; }

        string Line1InnerItemGCPSlotoClansChallengesFinalRewardText { get; }

        string Line1InnerItemMiniGamesText { get; }

        string Line1PachinkoRewardTextFormat { get; }

        /// <summary>
        /// Three parallel duration formats follow, one per booster name.
        /// </summary>
        string Line1DailyMissionsLevelBoomBoosterDurationTextFormat { get; }

        string Line1DailyMissionsStarDiceBoosterDurationTextFormat { get; }

        string Line1DailyMissionsMegaBonanzaBoosterDurationTextFormat { get; }

        string Line1InnerItemSlotoCardsText { get; }

        string Line1DailyMissionsRewardGameManiaForTextFormat { get; }

        string Line1InnerItemGameManiaText { get; }

        string Line1InnerItemPachinkoRewardWildCardText { get; }

        string Line1InnerItemPachinkoRewardPiggyText { get; }

        string Line1InnerItemPachinkoRewardSicBoText { get; }

        string Line1PachinkoRewardMfeTextFormat { get; }

        string Line1InnerItemPachinkoRewardMfeCommonText { get; }

        string Line1InnerItemPachinkoRewardLionMiniGameText { get; }

        string Line1SocialBonusRewardCoinsTextFormat { get; }

        string Line1AuctionsCoinsRecoveryRewardTextFormat { get; }

        string Line1InnerItemThereText { get; }

        string Line1TrophiesInboxSubTitleSpinsTextFormat { get; }

        string Line1InnerItemTrophiesInboxSubTitleDefaultText { get; }

        string Line1YouGotCoinsTextFormat { get; }

        string Line1InnerItemSilverLionTapGameText { get; }

        string Line1InnerItemShinyShowText { get; }

        string Line1InnerItemQuestSagaText { get; }

        /// <summary>
        /// A Line0 member placed inside the Line1 block, directly next to its Line1 counterpart.
        /// </summary>
        string Line0InnerItemQuestSagaText { get; }

        string Line1YouGotSlotoBucksTextFormat { get; }

        /// <summary>
        /// This is the second SentYou format, alongside Line1SentYouCoinsTextFormat; the YouGot
        /// formats exist separately and are not interchangeable with these.
        /// </summary>
        string Line1SentYouGemsTextFormat { get; }

        string Line1BlastGameExtraPicksCompensationTextFormat { get; }

        string Line1SlotoBucksCompensationTextFormat { get; }

        /// <summary>
        /// Another Line0 member among the Line1 entries. The Whammy set that follows has one fixed
        /// default text plus separate gems and coins format strings.
        /// </summary>
        string Line0InnerItemWhammyText { get; }

        string Line1InnerItemWhammyDefaultText { get; }

        string Line1WhammyGemsTextFormat { get; }

        string Line1WhammyCoinsTextFormat { get; }

        /// <summary>
        /// The casino guard strings run through the next several entries; GameMania has both a
        /// normal and an Empty variant.
        /// </summary>
        string Line1InnerItemCasinoGuardGameManiaText { get; }

        string Line1InnerItemCasinoGuardGameManiaEmptyText { get; }

        string Line1InnerItemCasinoGuardSlotoCardsText { get; }

        string Line1InnerItemCasinoGuardMegaBonanzaText { get; }

        string Line1InnerItemCasinoGuardStarDiceText { get; }

        string Line1InnerItemCasinoGuardLevelBoomText { get; }

        string Line1InnerItemCasinoGuardGoldCardsText { get; }

        /// <summary>
        /// The final pair follows the QuestSaga and Whammy pattern: a Line0 name and its Line1 text
        /// declared together.
        /// </summary>
        string Line0InnerItemXHuntText { get; }

        string Line1InnerItemXHuntSlotoCardsText { get; }
    }
}
