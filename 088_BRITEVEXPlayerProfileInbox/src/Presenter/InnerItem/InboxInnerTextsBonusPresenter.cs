/*
 * Fills the title and subtitle of an inbox item's inner text view for a bonus reward. UpdateView
 * first checks that the view and model are of the expected kinds. It then either uses the model's
 * own dynamic title and message, or dispatches on the bonus type to one of many private setters.
 * Each setter picks localized strings from the supplied texts and usually formats in a coin
 * amount, SKU amount, booster duration or machine name taken from the model or its raw user bonus.
 * Shared helpers build the coins-and-more line, plural-resolved lines, booster duration lines and
 * game-mania lines. The only state held is the game session, read to decide how a user name token
 * is filled.
 */
using System.Collections.Generic;
using System.Linq;
using BonusGame.Api;
using Monosyne.Ext;
using SF.Common.Model;
using SF.Common.Time;
using BRITEVEX.Bonuses.API.Models;
using BRITEVEX.Bonuses.API.Models.Pachinko;
using BRITEVEX.Bonuses.API.Models.SlotoCardsBingo;
using BRITEVEX.Localization.API.PluralText;
using BRITEVEX.PlayerProfile.Inbox.Model.InnerItem;
using BRITEVEX.PlayerProfile.Inbox.Model.InnerItem.Interface;
using BRITEVEX.PlayerProfile.Inbox.View.Collect.Data;
using BRITEVEX.PlayerProfile.Inbox.View.Collect.Interface;
using BRITEVEX.PlayerProfile.Inbox.View.Inner.Data;
using BRITEVEX.PlayerProfile.Inbox.ViewModel;
using BRITEVEX.UserBonuses;
using BRITEVEX.UserBonuses.API.Extension;
using BRITEVEX.UserBonuses.API.Model.Dto;
using BRITEVEX.UserBonuses.API.Model.UserBonuses;
using Linq.Extras;
using BRITEVEX.Contracts.Session;

namespace BRITEVEX.PlayerProfile.Inbox.Presenter.InnerItem
{
    /// <summary>
    /// When a bonus-type case matches, both title and subtitle are written; a bonus type with no
    /// case, or a view or model of the wrong kind, leaves the view untouched.
    /// </summary>
    public class InboxInnerTextsBonusPresenter : IInboxInnerPresenter
    {
        /// <summary>
        /// Only the login mode's social profile flag is read from it, and it is read afresh on each
        /// UpdateView call rather than cached.
        /// </summary>
        private readonly IGameSession _gameSession;

        public InboxInnerTextsBonusPresenter(IGameSession gameSession)
        {
            _gameSession = gameSession;
        }

        /// <summary>
        /// The view and model arrive through general interfaces and are narrowed here, so a view or
        /// model of any other kind turns the call into a no-op.
        /// </summary>
        public void UpdateView(IInboxView view, InboxInnerViewModel viewModel,
            IInboxInnerTexts texts)
        {
            // Both casts use as, so a mismatch yields null instead of an exception, and the guard
            // below turns either null into an early return.
            var inboxInnerTextView = view as IInboxInnerTextView;
            var data = viewModel.Data as InboxBonusInnerModel;
            if (inboxInnerTextView == null || data == null)
            {
                return;
            }
            // Models that carry their own title and message bypass the bonus-type switch entirely,
            // even when their BonusType would match a case below; this check has to stay ahead of
            // the switch for that to hold.
            if (data is IInboxDynamicTextsProvider model)
            {
                var message = model.Message;

                // Without a social profile, every occurrence of the literal {userName} token is
                // replaced by Line1InnerItemThereText; with one, the message is passed on
                // unchanged, token included.
                if (!_gameSession.LoginMode.HasSocialProfile)
                {
                    message = message.Replace("{userName}", texts.Line1InnerItemThereText);
                }

                inboxInnerTextView.SetTitle(model.Title);
                inboxInnerTextView.SetSubTitle(message);
                return;
            }
            // Several types share one setter: the four SKU reward types, Ballinko with StarDice,
            // the two Blast game variants, the four Ballinko variants and the two SlotoBoss types.
            // The three dash types share one setter that differs only by the title passed in.
            switch (data.BonusType)
            {
                case BonusTypeId.HandOfLucy:
                    SetLucyTexts(inboxInnerTextView, data, texts);
                    break;
                case BonusTypeId.Contests:
                    SetContestsTexts(inboxInnerTextView, data, texts);
                    break;
                case BonusTypeId.SkuRewards:
                case BonusTypeId.SkuCompensation:
                case BonusTypeId.SkuGift:
                case BonusTypeId.SkuRewardsV2:
                    SetSkuRewardsTexts(inboxInnerTextView, data, texts);
                    break;
                case BonusTypeId.Ballinko:
                case BonusTypeId.StarDice:
                    SetBallinkoTexts(inboxInnerTextView, data, texts);
                    break;
                case BonusTypeId.MysteryGift:
                    SetMysteryTexts(inboxInnerTextView, data, texts);
                    break;
                case BonusTypeId.StampCards:
                    SetStampCardTexts(inboxInnerTextView, data, texts);
                    break;
                case BonusTypeId.DashBar:
                    // Each dash case passes its own title string, which is the only difference
                    // between the three dash types.
                    SetDailyDashTexts(inboxInnerTextView, data, texts.Line0InnerItemDailyMissionsGiftNameText, texts);
                    break;
                case BonusTypeId.SuperDash:
                    SetDailyDashTexts(inboxInnerTextView, data, texts.Line0InnerItemSuperDashGiftNameText, texts);
                    break;
                case BonusTypeId.DashCommon:
                    SetDailyDashTexts(inboxInnerTextView, data, texts.Line0InnerItemDashBarGiftNameText, texts);
                    break;
                case BonusTypeId.Leprechaun:
                    SetLeprechaunTexts(inboxInnerTextView, data, texts);
                    break;
                case BonusTypeId.RewardedVideo:
                    SetRewardedVideoTexts(inboxInnerTextView, data, texts);
                    break;
                case BonusTypeId.BlastGameBonanza:
                case BonusTypeId.BlastGameTriplecrown:
                    SetBlastGameTexts(inboxInnerTextView, data, texts);
                    break;
                case BonusTypeId.BlastGameJackpot:
                    SetBlastGameJackpotTexts(inboxInnerTextView, data, texts);
                    break;
                case BonusTypeId.BallinkoBasic:
                case BonusTypeId.BallinkoHeat:
                case BonusTypeId.BallinkoMfe:
                case BonusTypeId.BallinkoLion:
                    SetBallinkoRewardsTexts(inboxInnerTextView, data, texts);
                    break;
                case BonusTypeId.GoldBonus:
                    SetGoldeBonusTexts(inboxInnerTextView, data, texts);
                    break;
                case BonusTypeId.BingoCards:
                    SetBingoCardsTexts(inboxInnerTextView, data, texts);
                    break;
                case BonusTypeId.ClanRewards:
                    SetClanRewardsTexts(inboxInnerTextView, data, texts);
                    break;
                case BonusTypeId.ClanTrade:
                    SetClanTradeTexts(inboxInnerTextView, data, texts);
                    break;
                case BonusTypeId.ClanChallengesMidReward:
                    SetClanChallengesMidRewardText(inboxInnerTextView, data, texts);
                    break;
                case BonusTypeId.ClanChallengesFinalReward:
                    // No model is passed because this reward's title and subtitle are fixed texts.
                    SetClanChallengesFinalRewardText(inboxInnerTextView, texts);
                    break;
                case BonusTypeId.ClansCompetitionReward:
                    SetClansTournamentsRewardText(inboxInnerTextView, data, texts);
                    break;
                case BonusTypeId.PromotionalJorney:
                    SetPromotionalJorneyTexts(inboxInnerTextView, data, texts);
                    break;
                case BonusTypeId.SocialLiftBonus:
                    SetSocialLiftBonusRewardText(inboxInnerTextView, data, texts);
                    break;
                case BonusTypeId.MolezillaBonus:
                    SetMolezillaBonusRewardText(inboxInnerTextView, data, texts);
                    break;
                case BonusTypeId.Trophies:
                    SetTrophiesRewardText(inboxInnerTextView, data, texts);
                    break;
                case BonusTypeId.AuctionsRewards:
                    SetAuctionsRewardsTexts(inboxInnerTextView, data, texts);
                    break;
                case BonusTypeId.StarDiceBonus:
                    SetStarDiceBonusRewardTexts(inboxInnerTextView, data, texts);
                    break;
                case BonusTypeId.GoldenSpinBonus:
                    SetGoldenSpinRewardTexts(inboxInnerTextView, data, texts);
                    break;
                case BonusTypeId.LottoBonusPremium:
                    SetLottoBonusPremiumRewardTexts(inboxInnerTextView, data, texts);
                    break;
                case BonusTypeId.SilverLionMinigame:
                    SetSilverLionTexts(inboxInnerTextView, data, texts);
                    break;
                case BonusTypeId.ShinyShowMinigame:
                    SetShinyShowMiniGameTexts(inboxInnerTextView, data, texts);
                    break;
                case BonusTypeId.SlotoBucks:
                    SetSlotoBucksRewardTexts(inboxInnerTextView, data, texts);
                    break;
                case BonusTypeId.SagaQuestBonus:
                    SetSagaTexts(inboxInnerTextView, data, texts);
                    break;
                case BonusTypeId.WhammyMinigame:
                    SetWhammyMinigameRewardTexts(inboxInnerTextView, data, texts);
                    break;
                case BonusTypeId.CasinoGuard:
                    SetCasinoGuardText(inboxInnerTextView, data, texts);
                    break;
                case BonusTypeId.SlotoBossBonus:
                case BonusTypeId.SlotoBossFinalBonus:
                    SetSlotoBossBonusRewardText(inboxInnerTextView, data, texts);
                    break;
            }
        }
        /// <summary>
        /// The coins line uses the sent-you-coins format instead of the default coins format;
        /// GetCoinsAndMoreString still swaps in other texts for zero coins or several SKU units.
        /// </summary>
        private void SetLucyTexts(IInboxInnerTextView view, InboxBonusInnerModel coinsModel, IInboxInnerTexts texts)
        {
            view.SetTitle(texts.Line0InnerItemGiftLucyText);
            view.SetSubTitle(GetCoinsAndMoreString(texts, coinsModel, texts.Line1SentYouCoinsTextFormat));
        }

        /// <summary>
        /// No coinsText is passed, so a single-SKU reward falls back to
        /// Line1CoinsNoEMarkTextFormat; the mystery, dash, clan rewards and clans tournaments
        /// setters do the same.
        /// </summary>
        private void SetContestsTexts(IInboxInnerTextView view, InboxBonusInnerModel model, IInboxInnerTexts texts)
        {
            view.SetTitle(texts.Line0InnerItemContestPrizeGiftText);
            view.SetSubTitle(GetCoinsAndMoreString(texts, model));
        }

        /// <summary>
        /// Branches on the main SKU rather than the bonus type, since the four SKU reward bonus
        /// types all arrive here. Any unlisted SKU gets the team title with an empty subtitle.
        /// </summary>
        private void SetSkuRewardsTexts(IInboxInnerTextView textView, InboxBonusInnerModel model, IInboxInnerTexts texts)
        {
            switch (model.MainSku)
            {
                case SkuId.Coins:
                    textView.SetTitle(texts.Line0InnerItemSlotomaniaTeamText);
                    textView.SetSubTitle(GetCoinsAndMoreString(texts, model, texts.Line1SentYouCoinsTextFormat));
                    break;
                case SkuId.Gems:
                    textView.SetTitle(texts.Line0InnerItemSlotomaniaTeamText);
                    // The success flag of TryGetBonusValue is discarded, so the subtitle is
                    // formatted with whatever value the call leaves in gems.
                    model.RawData.TryGetBonusValue(out double gems);
                    // Gems are passed as a raw double, not comma-separated like coin amounts, so
                    // the format string alone decides how the number looks.
                    textView.SetSubTitle(string.Format(texts.Line1SentYouGemsTextFormat, gems));
                    break;
                case SkuId.BallinkoCompletion:
                    // Ballinko completion reuses the Ballinko texts, so its title depends on
                    // whether the raw bonus is a Pachinko heat bonus.
                    SetBallinkoTexts(textView, model, texts);
                    break;
                case SkuId.ExchangePennies:
                case SkuId.SuperSurprise:
                case SkuId.BallinkoCompensation:
                    // These three SKUs share the generic mini-games title and subtitle, the same
                    // pair SetPromotionalJorneyTexts shows.
                    textView.SetTitle(texts.Line0InnerItemMiniGamesText);
                    textView.SetSubTitle(texts.Line1InnerItemMiniGamesText);
                    break;
                case SkuId.BlastCompensation:
                    // The pick count comes from the BlastCompensation SKU entry itself, not from
                    // the raw bonus value used by the gems and SlotoBucks branches.
                    var pickCompensation = model.GetSkuData(SkuId.BlastCompensation).pickAmount;
                    textView.SetTitle(texts.Line0InnerItemSlotomaniaTeamText);
                    textView.SetSubTitle(string.Format(texts.Line1BlastGameExtraPicksCompensationTextFormat,
                      pickCompensation.ToCommaSeparatedString()));
                    break;
                case SkuId.SlotoBucksCompensation:
                    textView.SetTitle(texts.Line0InnerItemSlotomaniaTeamText);
                    model.RawData.TryGetBonusValue(out double slotoBucksCompensation);
                    // Like gems, the compensation value is a raw double from TryGetBonusValue with
                    // its success flag discarded.
                    textView.SetSubTitle(string.Format(texts.Line1SlotoBucksCompensationTextFormat, slotoBucksCompensation));
                    break;
                default:
                    textView.SetTitle(texts.Line0InnerItemSlotomaniaTeamText);
                    textView.SetSubTitle(string.Empty);
                    break;
            }


        }

        /// <summary>
        /// Shares the Blast recovery coins format with SetBlastGameTexts but takes the coins path
        /// whatever the main SKU is.
        /// </summary>
        private void SetBlastGameJackpotTexts(IInboxInnerTextView textView, InboxBonusInnerModel model, IInboxInnerTexts texts)
        {
            textView.SetTitle(texts.Line0InnerItemBlastGameRecoveryGiftJackpotText);
            textView.SetSubTitle(GetCoinsAndMoreString(texts, model, texts.Line1BlastGameRecoveryGiftCoinsTextFormat));

        }

        /// <summary>
        /// Only coins and SlotoCards main SKUs get a subtitle here; any other main SKU keeps the
        /// recovery title with an empty subtitle.
        /// </summary>
        private void SetBlastGameTexts(IInboxInnerTextView textView, InboxBonusInnerModel model, IInboxInnerTexts texts)
        {
            textView.SetTitle(texts.Line0InnerItemBlastGameRecoveryGiftNameText);
            // The coins branch still goes through GetCoinsAndMoreString, so zero coins or extra
            // SKU units change the text even though the main SKU is coins.
            if (model.MainSku == SkuId.Coins)
            {
                textView.SetSubTitle(GetCoinsAndMoreString(texts, model, texts.Line1BlastGameRecoveryGiftCoinsTextFormat));
            }
            else if (model.MainSku == SkuId.SlotoCards)
            {
                textView.SetSubTitle(texts.Line1InnerItemBlastGameRecoveryGiftSlotoCardsText);
            }
            else
            {
                textView.SetSubTitle(string.Empty);
            }
        }

        /// <summary>
        /// MultipleRewardBonusTextsBuilder picks between the classic and heat titles from whether
        /// the raw bonus is a Pachinko heat user bonus; the subtitle is a fixed text with no amount
        /// in it.
        /// </summary>
        private void SetBallinkoTexts(IInboxInnerTextView textView, InboxBonusInnerModel model, IInboxInnerTexts texts)
        {
            textView.SetTitle(MultipleRewardBonusTextsBuilder.GetTitleForPachinko(texts.Line0InnerItemPachinkoClassicText,
              texts.Line0InnerItemPachinkoHeatText,
              model.RawData.IsPachinkoHeatUserBonus()));
            textView.SetSubTitle(texts.Line1InnerItemPachinkoRewardPlayText);
        }

        private void SetMysteryTexts(IInboxInnerTextView view, InboxBonusInnerModel model, IInboxInnerTexts texts)
        {
            view.SetTitle(texts.Line0InnerItemMysteryGiftRecoveryBonusText);
            view.SetSubTitle(GetCoinsAndMoreString(texts, model));
        }

        /// <summary>
        /// Stamp cards, Leprechaun, rewarded video and GoldeBonus follow the same pattern as Lucy:
        /// a fixed title, plus GetCoinsAndMoreString with their own single-SKU coins format.
        /// </summary>
        private void SetStampCardTexts(IInboxInnerTextView view, InboxBonusInnerModel model, IInboxInnerTexts texts)
        {
            view.SetTitle(texts.Line0InnerItemStampCardsGCPBonusText);
            view.SetSubTitle(GetCoinsAndMoreString(texts, model, texts.Line1StampCardsGCPBonusDescriptionTextFormat));
        }

        /// <summary>
        /// The title comes from the caller so DashBar, SuperDash and DashCommon can share this
        /// method; the subtitle uses the default coins format.
        /// </summary>
        private void SetDailyDashTexts(IInboxInnerTextView view, InboxBonusInnerModel model, string title, IInboxInnerTexts texts)
        {
            view.SetTitle(title);
            view.SetSubTitle(GetCoinsAndMoreString(texts, model));
        }

        private void SetLeprechaunTexts(IInboxInnerTextView view, InboxBonusInnerModel model, IInboxInnerTexts texts)
        {
            view.SetTitle(texts.Line0InnerItemLeprechaunBonusText);
            view.SetSubTitle(GetCoinsAndMoreString(texts, model, texts.Line1LeprechaunBonusTextFormat));
        }

        private void SetRewardedVideoTexts(IInboxInnerTextView view, InboxBonusInnerModel model, IInboxInnerTexts texts)
        {
            view.SetTitle(texts.Line0InnerItemRewardedVideoText);
            view.SetSubTitle(GetCoinsAndMoreString(texts, model, texts.Line1RewardedVideosBonusTextFormat));
        }

        private void SetGoldeBonusTexts(IInboxInnerTextView textView, InboxBonusInnerModel model,
            IInboxInnerTexts texts)
        {
            textView.SetTitle(texts.Line0InnerItemCashbackGoldenBonusText);
            textView.SetSubTitle(GetCoinsAndMoreString(texts, model, texts.Line1CashbackGoldenBonusRewardTextFormat));
        }

        private void SetBingoCardsTexts(IInboxInnerTextView textView, InboxBonusInnerModel model,
            IInboxInnerTexts texts)
        {
            textView.SetTitle(texts.Line0InnerItemSlotoCardsBingoBonusText);
            // The bonus info is read from the raw bonus and handed on as is; the description
            // helper guards it with a null-conditional and falls back to the plain bingo text.
            var slotoCardsBingoBonusInfo = model.RawData.GetBonusInfo<SlotoCardsBingoBonusInfo>();
            // The coins shown come from model.CoinsAmount, not from the bingo bonus info, which
            // only decides which wording is used.
            textView.SetSubTitle(GetDescriptionForSlotoCardsBingo(texts, slotoCardsBingoBonusInfo, model.CoinsAmount));
        }

        private void SetClanRewardsTexts(IInboxInnerTextView textView, InboxBonusInnerModel model,
            IInboxInnerTexts texts)
        {
            textView.SetTitle(texts.Line0InnerItemGCPSlotoClansBonusText);
            textView.SetSubTitle(GetCoinsAndMoreString(texts, model));
        }


        private void SetClanTradeTexts(IInboxInnerTextView textView, InboxBonusInnerModel model, IInboxInnerTexts texts)
        {
            textView.SetTitle(texts.Line0InnerItemGCPSlotoClansTradeText);
            textView.SetSubTitle(texts.Line1InnerItemGCPSlotoClansTradeText);
        }

        /// <summary>
        /// Title is shared with the final reward; only the subtitle differs between mid and final
        /// clan challenge rewards.
        /// </summary>
        private void SetClanChallengesMidRewardText(IInboxInnerTextView textView, InboxBonusInnerModel model, IInboxInnerTexts texts)
        {
            textView.SetTitle(texts.Line0InnerItemGCPSlotoClansChallengesText);
            // Only a reward that is coins and nothing else shows the amount. For example, MainSku
            // Coins with one SKU unit and 50000 coins fills the coins format with the
            // comma-separated 50000, while Coins plus any second unit falls back to the generic
            // mid-reward text.
            var subTitle = model.MainSku == SkuId.Coins && model.SkuUnits.Length == 1
                ? string.Format(texts.Line1GCPSlotoClansChallengesCoinsRewardTextFormat, model.CoinsAmount.ToCommaSeparatedString())
                : texts.Line1InnerItemGCPSlotoClansChallengesMidRewardText;
            textView.SetSubTitle(subTitle);
        }

        private void SetClanChallengesFinalRewardText(IInboxInnerTextView textView, IInboxInnerTexts texts)
        {
            textView.SetTitle(texts.Line0InnerItemGCPSlotoClansChallengesText);
            textView.SetSubTitle(texts.Line1InnerItemGCPSlotoClansChallengesFinalRewardText);
        }

        private void SetClansTournamentsRewardText(IInboxInnerTextView textView, InboxBonusInnerModel model, IInboxInnerTexts texts)
        {
            textView.SetTitle(texts.Line0InnerItemSlotoClansTournamentsText);
            textView.SetSubTitle(GetCoinsAndMoreString(texts, model));
        }

        private void SetPromotionalJorneyTexts(IInboxInnerTextView textView, InboxBonusInnerModel model, IInboxInnerTexts texts)
        {
            textView.SetTitle(texts.Line0InnerItemMiniGamesText);
            textView.SetSubTitle(texts.Line1InnerItemMiniGamesText);
        }

        private void SetAuctionsRewardsTexts(IInboxInnerTextView textView, InboxBonusInnerModel model, IInboxInnerTexts texts)
        {
            // Coins, MegaBonanza, FastPlayMode, StarDice and Gems main SKUs get the general
            // auctions title; every other main SKU gets the reward-SKU title.
            var title = model.MainSku == SkuId.Coins
                        || model.MainSku == SkuId.MegaBonanza
                        || model.MainSku == SkuId.FastPlayMode
                        || model.MainSku == SkuId.StarDice
                        || model.MainSku == SkuId.Gems
                ? texts.Line0InnerItemAuctionsText
                : texts.Line0InnerItemAuctionsRewardSkuTextText;

            textView.SetTitle(title);
            // The coins line is formatted in advance and handed to GetDescriptionForAuctions with
            // the raw bonus and the machine name. The machine name is null unless the model is an
            // InboxGameManiaBonusInnerModel, and the builder produces the final description from
            // these.
            textView.SetSubTitle(
                MultipleRewardBonusTextsBuilder.GetDescriptionForAuctions(
                    model.RawData,
                    string.Format(texts.Line1AuctionsCoinsRecoveryRewardTextFormat,
                            model.CoinsAmount.ToCommaSeparatedString()),
                    (model as InboxGameManiaBonusInnerModel)?.MachineName));
        }

        private void SetBallinkoRewardsTexts(IInboxInnerTextView textView, InboxBonusInnerModel model, IInboxInnerTexts texts)
        {
            // Same five-SKU title rule as the auctions setter, but choosing between the Pachinko
            // classic and reward-SKU titles.
            var title = model.MainSku == SkuId.Coins
                        || model.MainSku == SkuId.MegaBonanza
                        || model.MainSku == SkuId.FastPlayMode
                        || model.MainSku == SkuId.StarDice
                        || model.MainSku == SkuId.Gems
                ? texts.Line0InnerItemPachinkoClassicText
                : texts.Line0InnerItemPachinkoRewardSkuTextText;

            textView.SetTitle(title);
            // Unlike the auctions path, the description is built locally by
            // GetDescriptionForPachinko, which also needs the view for its plural text resolver.
            textView.SetSubTitle(
                GetDescriptionForPachinko(textView,
                    model.RawData,
                    model.CoinsAmount,
                    texts,
                    (model as InboxGameManiaBonusInnerModel)?.MachineName));
        }

        /// <summary>
        /// Builds the coin subtitle used by most setters. A null coinsText falls back to the plain
        /// coins format. For example, CoinsAmount 2000 with two SKU units gives
        /// Line1CoinsAndMoreTextFormat filled with the comma-separated 2000, while the same amount
        /// with one unit, or none, is formatted into coinsText.
        /// </summary>
        private string GetCoinsAndMoreString(IInboxInnerTexts texts, InboxBonusInnerModel model,
            string coinsText = null)
        {
            coinsText = coinsText ?? texts.Line1CoinsNoEMarkTextFormat;
            // This check comes before the SKU count, so zero or negative coins give the
            // bunch-of-prizes text however many SKU units the reward has, and the coins format is
            // never used.
            if (model.CoinsAmount <= 0)
            {
                return texts.Line1InnerItemDailyMissionsBunchOfPrizesText;
            }
            var format = model.SkuUnits.Length > 1 ? texts.Line1CoinsAndMoreTextFormat : coinsText;
            return
                string.Format(format, model.CoinsAmount.ToCommaSeparatedString());
        }

        /// <summary>
        /// Formats the coin amount directly, with no zero-coins or multi-SKU branch, unlike
        /// GetCoinsAndMoreString; Molezilla and SlotoBoss use the same subtitle format.
        /// </summary>
        private void SetSocialLiftBonusRewardText(IInboxInnerTextView textView, InboxBonusInnerModel model, IInboxInnerTexts texts)
        {
            textView.SetTitle(texts.Line0InnerItemRubyVsPearlSocialBonusText);
            textView.SetSubTitle(string.Format(texts.Line1SocialBonusRewardCoinsTextFormat,
                model.CoinsAmount.ToCommaSeparatedString()));
        }

        private void SetMolezillaBonusRewardText(IInboxInnerTextView textView, InboxBonusInnerModel model, IInboxInnerTexts texts)
        {
            textView.SetTitle(texts.Line0InnerItemMolezillaSocialBonusText);
            textView.SetSubTitle(string.Format(texts.Line1SocialBonusRewardCoinsTextFormat,
                model.CoinsAmount.ToCommaSeparatedString()));
        }

        /// <summary>
        /// Uses the same title and coin format as SetMolezillaBonusRewardText, so SlotoBoss rewards
        /// read the same as Molezilla ones.
        /// </summary>
        private void SetSlotoBossBonusRewardText(IInboxInnerTextView textView, InboxBonusInnerModel model, IInboxInnerTexts texts)
        {
            textView.SetTitle(texts.Line0InnerItemMolezillaSocialBonusText);
            textView.SetSubTitle(string.Format(texts.Line1SocialBonusRewardCoinsTextFormat,
                model.CoinsAmount.ToCommaSeparatedString()));
        }

        private void SetTrophiesRewardText(IInboxInnerTextView textView, InboxBonusInnerModel model, IInboxInnerTexts texts)
        {
            textView.SetTitle(texts.Line0InnerItemTrophiesText);
            // Only a spins-only reward shows a count. The amount comes from the Spins SKU data and
            // is passed to the format without comma grouping; any other mix gets the default
            // trophies text.
            var isSpins = model.MainSku == SkuId.Spins && model.SkuUnits.Length == 1;
            var subTitle = string.Empty;
            if (isSpins)
            {
                var skuData = model.GetSkuData(SkuId.Spins);
                var spinsAmount = skuData.amount;
                subTitle = string.Format(texts.Line1TrophiesInboxSubTitleSpinsTextFormat, spinsAmount);
            }
            else
            {
                subTitle = texts.Line1InnerItemTrophiesInboxSubTitleDefaultText;
            }
            textView.SetSubTitle(subTitle);
        }

        /// <summary>
        /// The StarDice, GoldenSpin and LottoBonusPremium setters differ only in title; each
        /// formats the comma-separated CoinsAmount into Line1YouGotCoinsTextFormat without a zero
        /// or multi-SKU check.
        /// </summary>
        private void SetStarDiceBonusRewardTexts(IInboxInnerTextView textView, InboxBonusInnerModel model, IInboxInnerTexts texts)
        {
            textView.SetTitle(texts.Line0InnerItemStarDiceBoosterPrizeText);
            textView.SetSubTitle(string.Format(texts.Line1YouGotCoinsTextFormat,
                model.CoinsAmount.ToCommaSeparatedString()));
        }

        private void SetGoldenSpinRewardTexts(IInboxInnerTextView textView, InboxBonusInnerModel model,
            IInboxInnerTexts texts)
        {
            textView.SetTitle(texts.Line0InnerItemGoldenSpinPrizeText);
            textView.SetSubTitle(string.Format(texts.Line1YouGotCoinsTextFormat,
                model.CoinsAmount.ToCommaSeparatedString()));
        }

        private void SetLottoBonusPremiumRewardTexts(IInboxInnerTextView textView, InboxBonusInnerModel model,
            IInboxInnerTexts texts)
        {
            textView.SetTitle(texts.Line0InnerItemLottoBonusPremiumPrizeText);
            textView.SetSubTitle(string.Format(texts.Line1YouGotCoinsTextFormat,
                model.CoinsAmount.ToCommaSeparatedString()));
        }

        /// <summary>
        /// Silver Lion, Shiny Show and Saga setters show a fixed title and subtitle and read
        /// nothing from the model.
        /// </summary>
        private void SetSilverLionTexts(IInboxInnerTextView textView, InboxBonusInnerModel model,
            IInboxInnerTexts texts)
        {
            textView.SetTitle(texts.Line0InnerItemSilverLionTapGameText);
            textView.SetSubTitle(texts.Line1InnerItemSilverLionTapGameText);
        }

        private void SetShinyShowMiniGameTexts(IInboxInnerTextView textView, InboxBonusInnerModel model,
            IInboxInnerTexts texts)
        {
            textView.SetTitle(texts.Line0InnerItemShinyShowText);
            textView.SetSubTitle(texts.Line1InnerItemShinyShowText);
        }

        private void SetSagaTexts(IInboxInnerTextView textView, InboxBonusInnerModel model,
            IInboxInnerTexts texts)
        {
            textView.SetTitle(texts.Line0InnerItemQuestSagaText);
            textView.SetSubTitle(texts.Line1InnerItemQuestSagaText);
        }

        private void SetSlotoBucksRewardTexts(IInboxInnerTextView textView, InboxBonusInnerModel model,
            IInboxInnerTexts texts)
        {
            textView.SetTitle(texts.Line0InnerItemSlotoBucksRewardNameText);
            // Points come from the SlotoBucksPoints SKU entry whatever the main SKU is, and are
            // comma-separated before formatting.
            var skuDatum = model.GetSkuData(SkuId.SlotoBucksPoints);
            var points = skuDatum.amount;
            textView.SetSubTitle(string.Format(texts.Line1YouGotSlotoBucksTextFormat,
            points.ToCommaSeparatedString()));
        }

        /// <summary>
        /// The title is fixed and the subtitle depends on the main SKU. Coins, gems, Blast
        /// compensation and Whammy picks get plural-resolved lines keyed by a text node pattern,
        /// and boosters get a duration line. GameMania gets a machine line, SlotoCards a fixed
        /// text, and anything else an empty subtitle.
        /// </summary>
        private void SetCasinoGuardText(IInboxInnerTextView textView, InboxBonusInnerModel model, IInboxInnerTexts texts)
        {
            textView.SetTitle(texts.Line0InnerItemCasinoGuardText);
            switch (model.MainSku)
            {
                case SkuId.Coins:
                    SetPluralText1Line(textView, model,
                        @"line1InnerItem_casinoGuard_numCoins_{0}", texts);
                    break;
                case SkuId.FastPlayMode:
                case SkuId.MegaBonanza:
                case SkuId.StarDice:
                    SetCasinoGuardBoosterText(textView, model, texts);
                    break;
                case SkuId.Gems:
                    SetPluralText1Line(textView, model,
                        @"line1InnerItem_casinoGuard_numGems_{0}", texts);
                    break;
                case SkuId.SlotoCards:
                    textView.SetSubTitle(texts.Line1InnerItemCasinoGuardSlotoCardsText);
                    break;
                case SkuId.GameMania:
                    SetCasinoGuardGameMania(textView, model, texts);
                    break;
                case SkuId.BlastCompensation:
                    SetPluralText1Line(textView, model,
                        @"line1InnerItem_casinoGuard_numExtraPicks_{0}", texts);
                    break;
                case SkuId.WhammyPicks:
                    SetPluralText1Line(textView, model, @"line1InnerItem_casinoGuard_numHits_{0}", texts);
                    break;
                default:
                    textView.SetSubTitle(string.Empty);
                    break;
            }
        }

        /// <summary>
        /// Builds a plural resolver from Line1Texts with the given node pattern, resolves the form
        /// for the raw bonus value and formats that same value, comma-separated, into it. The
        /// amount is the raw bonus value rather than CoinsAmount or SKU data, and
        /// TryGetBonusValue's success flag is ignored.
        /// </summary>
        private static void SetPluralText1Line(IInboxInnerTextView textView, InboxBonusInnerModel model, string textNodePattern, IInboxInnerTexts texts)
        {
            IPluralTextResolver pluralResolver = textView.TextResolver.InitFromArt(texts.Line1Texts, textNodePattern);
            model.RawData.TryGetBonusValue(out double amount);
            // The same amount drives both the choice of plural form and the number inserted, so
            // the wording and the figure stay consistent.
            textView.SetSubTitle(string.Format(pluralResolver.Resolve(amount), amount.ToCommaSeparatedString()));
        }

        private void SetCasinoGuardGameMania(IInboxInnerTextView textView, InboxBonusInnerModel model,
            IInboxInnerTexts texts)
        {
            // A machine name from an InboxGameManiaBonusInnerModel takes precedence; for other
            // models it is null, and GetGameManiaString falls back to the SKU data's own machine
            // name.
            var machineName = (model as InboxGameManiaBonusInnerModel)?.MachineName;
            // Reads only the first SKU unit of the raw bonus, so the raw bonus is expected to hold
            // at least one unit.
            textView.SetSubTitle(GetGameManiaString(
                model.RawData.SkuUnits[0].skuData,
                texts.Line1InnerItemCasinoGuardGameManiaText,
                texts.Line1InnerItemCasinoGuardGameManiaEmptyText,
                machineName));
        }

        private void SetCasinoGuardBoosterText(IInboxInnerTextView textView, InboxBonusInnerModel model,
            IInboxInnerTexts texts)
        {
            // Maps each booster SKU to its Casino Guard template; the map is rebuilt on each call
            // because the templates come from the texts passed in.
            Dictionary<SkuId, string> boosterTemplates = new Dictionary<SkuId, string>
            {
                { SkuId.MegaBonanza, texts.Line1InnerItemCasinoGuardMegaBonanzaText },
                { SkuId.StarDice, texts.Line1InnerItemCasinoGuardStarDiceText },
                { SkuId.FastPlayMode, texts.Line1InnerItemCasinoGuardLevelBoomText }
            };
            // Passing true selects the one-day duration formatter; a first SKU unit whose id is
            // not in the map yields an empty subtitle.
            textView.SetSubTitle(GetBoosterRewardText(model.RawData.SkuUnits[0], boosterTemplates, true));
        }

        /// <summary>
        /// Starts from the plain bingo format and may override it: a combination type of exactly
        /// FULL picks the total-bingo format, otherwise a special combination picks the golden
        /// format. A null info or null combination keeps the plain text, and all three formats get
        /// the same comma-separated coins string.
        /// </summary>
        private string GetDescriptionForSlotoCardsBingo(IInboxInnerTexts texts, SlotoCardsBingoBonusInfo slotoCardsBingoBonusInfo, double coinsAmount)
        {
            var coinsString = coinsAmount.ToCommaSeparatedString();
            var subtitle = string.Format(texts.Line1SlotoCardsBingoBonusBingoTextFormat, coinsString);

            if (slotoCardsBingoBonusInfo?.combination != null)
            {
                // FULL is tested first, so a full combination that is also special still uses the
                // total-bingo text; the comparison is case-sensitive.
                if (slotoCardsBingoBonusInfo.combination.type == "FULL")
                {
                    subtitle = string.Format(texts.Line1SlotoCardsBingoBonusTotalBingoTextFormat, coinsString);
                }
                else if (slotoCardsBingoBonusInfo.combination.isSpecial)
                {
                    subtitle = string.Format(texts.Line1SlotoCardsBingoBonusGoldenBingoTextFormat, coinsString);
                }
            }

            return subtitle;
        }

        /// <summary>
        /// Each check below runs in turn and overwrites description, so when several match, the
        /// last one wins and the order matters. Most checks look only at the first SKU unit, but
        /// the Piggy check scans every unit. A Piggy unit therefore overrides the coins, booster,
        /// gems, SlotoCards, GameMania and WildCard texts, while a root Ticket, WheelMfe or
        /// PickLion still overrides Piggy. If nothing matches, the result is an empty string.
        /// </summary>
        private static string GetDescriptionForPachinko(IInboxInnerTextView textView,
            UserBonus bonusModel, double coinsAmount, IInboxInnerTexts texts, string machineName = null)
        {
            var rootSku = bonusModel.SkuUnits[0];
            var description = string.Empty;

            // The coin figure comes from the coinsAmount argument, not from the root SKU's own
            // data.
            if (rootSku.skuId == SkuId.Coins)
            {
                description = string.Format(texts.Line1PachinkoRewardTextFormat,
                    coinsAmount.ToCommaSeparatedString());
            }

            // Booster detection is left to MultipleRewardBonusTextsBuilder.IsBoosterReward; a root
            // SKU it accepts that is missing from this map gets an empty string from
            // GetBoosterRewardText.
            if (MultipleRewardBonusTextsBuilder.IsBoosterReward(rootSku))
            {
                Dictionary<SkuId, string> boosterTemplates = new Dictionary<SkuId, string>
                {
                    { SkuId.MegaBonanza, texts.Line1DailyMissionsMegaBonanzaBoosterDurationTextFormat},
                    { SkuId.FastPlayMode, texts.Line1DailyMissionsLevelBoomBoosterDurationTextFormat },
                    { SkuId.StarDice, texts.Line1DailyMissionsStarDiceBoosterDurationTextFormat },
                    };
                description = GetBoosterRewardText(rootSku, boosterTemplates, true);
            }

            if (rootSku.skuId == SkuId.Gems)
            {
                // Gems use a plural resolver over Line1Texts, with the amount taken from
                // PachinkoBonusInfo rather than coinsAmount or the SKU data.
                var gemsTexts = textView.TextResolver.InitFromArt(texts.Line1Texts, @"line1InnerItem_numGems_{0}");
                var bonusInfo = bonusModel.GetBonusInfo<PachinkoBonusInfo>();
                var value = bonusInfo.amount;
                description = string.Format(gemsTexts.Resolve(value), value.ToCommaSeparatedString());
            }

            if (rootSku.skuId == SkuId.SlotoCards)
            {
                description = texts.Line1InnerItemSlotoCardsText;
            }

            if (rootSku.skuId == SkuId.GameMania)
            {
                // The with-machine template receives the name and then the duration; the fallback
                // template receives only the duration.
                description = GetGameManiaString(rootSku.skuData,
                    texts.Line1InnerItemGameManiaText,
                    texts.Line1DailyMissionsRewardGameManiaForTextFormat,
                    machineName);
            }

            if (rootSku.skuId == SkuId.WildCard)
            {
                description = texts.Line1InnerItemPachinkoRewardWildCardText;
            }

            // Scans all units, not just the root, which is how a Piggy anywhere in the reward can
            // replace texts chosen from the root SKU above.
            if (bonusModel.SkuUnits.Any(unit => unit.skuId == SkuId.Piggy))
            {
                description = texts.Line1InnerItemPachinkoRewardPiggyText;
            }

            if (rootSku.skuId == SkuId.Ticket)
            {
                description = texts.Line1InnerItemPachinkoRewardSicBoText;
            }

            if (rootSku.skuId == SkuId.WheelMfe)
            {
                var mfeInfo = bonusModel.GetBonusInfo<PachinkoMfeBonusInfo>();
                // Falls back to the common MFE text when the info is missing or
                // BonusGameNameProvider has no name for its game type; a known name is upper-cased
                // before formatting.
                if (mfeInfo != null && BonusGameNameProvider.TryGetNameByType(mfeInfo.gameType, out var name))
                {
                    description = string.Format(texts.Line1PachinkoRewardMfeTextFormat, $"{name.ToUpper()}");
                }
                else
                {
                    description = texts.Line1InnerItemPachinkoRewardMfeCommonText;
                }
            }

            if (rootSku.skuId == SkuId.PickLion)
            {
                description = texts.Line1InnerItemPachinkoRewardLionMiniGameText;
            }

            return description;
        }

        /// <summary>
        /// The duration is formatted before the template lookup, so it is computed even when the
        /// SKU has no template and an empty string is returned. The duration is read from
        /// skuData.duration of the unit passed in.
        /// </summary>
        private static string GetBoosterRewardText(UserBonusSkuUnitDto sku,
            Dictionary<SkuId, string> boosterTemplates, bool withOneDayDuration = false)
        {
            var boosterDuration = GetBoosterDuration(sku.skuData.duration, withOneDayDuration);
            if (!boosterTemplates.TryGetValue(sku.skuId, out var template))
            {
                return "";
            }

            return string.Format(template, boosterDuration);
        }

        /// <summary>
        /// withOneDayDuration selects between the two TimeDurationFormatter methods; every call in
        /// this class reaches here with true.
        /// </summary>
        private static string GetBoosterDuration(long duration, bool withOneDayDuration = false)
        {
            if (!withOneDayDuration)
            {
                return TimeDurationFormatter.FormatDurationFromSeconds(duration);
            }
            return TimeDurationFormatter.FormatDurationFromSecondsWithOneDay(duration);
        }

        /// <summary>
        /// A non-empty machineName argument wins over skuData.machineName. If both are null or
        /// empty, the without-machine template is used with only the duration. For example, a null
        /// argument with skuData.machineName X formats withMachineTemplate with X followed by the
        /// formatted duration.
        /// </summary>
        private static string GetGameManiaString(UserBonusSkuDataDto skuData, string withMachineTemplate, string withoutMachineTemplate, string machineName = null)
        {
            machineName = machineName.IsNullOrEmpty() ? skuData.machineName : machineName;
            if (!machineName.IsNullOrEmpty())
            {
                return string.Format(withMachineTemplate, machineName,
                    TimeDurationFormatter.FormatDurationFromMillisecondsWithOneDay(skuData.duration));
            }
            return string.Format(withoutMachineTemplate,
                TimeDurationFormatter.FormatDurationFromMillisecondsWithOneDay(skuData.duration));
        }

        /// <summary>
        /// A reward that is only coins or only gems shows its amount from the matching SKU entry;
        /// coins are comma-separated and gems are passed as is. Any other mix shows the default
        /// Whammy text.
        /// </summary>
        private void SetWhammyMinigameRewardTexts(IInboxInnerTextView textView, InboxBonusInnerModel model,
          IInboxInnerTexts texts)
        {
            textView.SetTitle(texts.Line0InnerItemWhammyText);
            var subTitle = string.Empty;
            var isCoinsSku = model.MainSku == SkuId.Coins && model.SkuUnits.Length == 1;
            var isGemsSku = model.MainSku == SkuId.Gems && model.SkuUnits.Length == 1;
            if (isCoinsSku)
            {
                // Uses the Coins SKU entry's amount, not model.CoinsAmount as most other setters
                // do.
                var skuData = model.GetSkuData(SkuId.Coins);
                var coinsAmount = skuData.amount;
                subTitle = string.Format(texts.Line1WhammyCoinsTextFormat,
                    coinsAmount.ToCommaSeparatedString());
            }
            else if (isGemsSku)
            {
                var skuData = model.GetSkuData(SkuId.Gems);
                var gemsAmount = skuData.amount;
                subTitle = string.Format(texts.Line1WhammyGemsTextFormat,
                    gemsAmount);
            }
            else
            {
                subTitle = texts.Line1InnerItemWhammyDefaultText;
            }

            textView.SetSubTitle(subTitle);
        }
    }
}
