/*
 * Chooses the static image for a bonus inbox item. UpdateView maps BonusTypeId to a view setter.
 * For promotional, compensation, cashback and pachinko-like bonuses it hands off to helpers that
 * refine the choice by main SKU, cashback type or board type. Items whose data provides a dynamic
 * icon are left to InboxInnerDynamicIconPresenter, and bonus types with no case set no image, so
 * the view keeps what it showed before.
 */
using SF.Common.CasinoConstants.SlotoCasinoContent;
using SF.Common.Model;
using BRITEVEX.Bonuses.API.Models;
using BRITEVEX.Bonuses.API.Models.Cashback;
using BRITEVEX.PlayerProfile.Inbox.Model.InnerItem;
using BRITEVEX.PlayerProfile.Inbox.Model.InnerItem.Interface;
using BRITEVEX.PlayerProfile.Inbox.View.Collect.Interface;
using BRITEVEX.PlayerProfile.Inbox.ViewModel;
using BRITEVEX.UserBonuses.API.Extension;

namespace BRITEVEX.PlayerProfile.Inbox.Presenter.InnerItem
{
    public class InboxInnerImageBonusPresenter : IInboxInnerPresenter
    {
        /// <summary>
        /// The view must implement IInboxInnerImageView and the data must be an
        /// InboxBonusInnerModel; otherwise nothing changes.
        /// </summary>
        public void UpdateView(IInboxView view, InboxInnerViewModel viewModel, IInboxInnerTexts texts)
        {
            var stateView = view as IInboxInnerImageView;
            var bonus = viewModel.Data as InboxBonusInnerModel;

            // The IInboxDynamicIconProvider check means this presenter and the dynamic icon
            // presenter never both set an image for one item.
            if (stateView == null || bonus == null || viewModel.Data is IInboxDynamicIconProvider)
            {
                return;
            }

            switch (bonus.BonusType)
            {
                // The five poker bonus types share the image used by LUCY, and COMPENSATION also
                // falls back to it when no SKU rule matches.
                case BonusTypeId.LUCKY_POKER:
                case BonusTypeId.POKER_MULTIPLIER:
                case BonusTypeId.POKER_FEVER:
                case BonusTypeId.POKER_BOOSTER:
                case BonusTypeId.TEXAS_HOLD_EM_GOLD:
                    stateView.SetLucyImage();
                    break;
                case BonusTypeId.MOLE_VIRUS:
                    stateView.SetMoleImage();
                    break;
                case BonusTypeId.RUBY_VS_PEARL:
                    stateView.SetRubyVsPerlImage();
                    break;
                case BonusTypeId.CONTEST:
                    stateView.SetContestImage();
                    break;
                // Cashback reads typed additional data, and when that data is absent no image is
                // set.
                case BonusTypeId.CASHBACK:
                    SetCashback(bonus, stateView);
                    break;
                case BonusTypeId.LUCY:
                    stateView.SetLucyImage();
                    break;
                case BonusTypeId.PROMOTIONAL_BONUS:
                    SetPromotionalImage(stateView, bonus);
                    break;
                case BonusTypeId.MYSTERY_GIFT:
                    stateView.SetMysteryImage();
                    break;
                case BonusTypeId.COMPENSATION:
                case BonusTypeId.COMPENSATION_PACKAGE:
                    SetCompensationIcon(stateView, bonus);
                    break;
                // BALLINKO and FREE_BALLS pick the heat or plain board from the raw user bonus,
                // while the pachinko cases below fix the board type by bonus type.
                case BonusTypeId.BALLINKO:
                case BonusTypeId.FREE_BALLS:
                    SetBallinkoImageByBoardType(stateView, bonus.RawData.IsPachinkoHeatUserBonus());
                    break;
                case BonusTypeId.STAMP_CARD:
                    stateView.SetStampCardImage();
                    break;
                case BonusTypeId.DAILY_DASH:
                case BonusTypeId.DAILY_DASH_TRIGGER:
                case BonusTypeId.DAILY_DASH_REWARD:
                    stateView.SetDailyDashImage();
                    break;
                case BonusTypeId.LEPRECHAUN:
                    stateView.SetLeprechaunImage();
                    break;
                case BonusTypeId.REWARDED_VIDEO:
                    stateView.SetRewardedVideoImage();
                    break;
                // PACHINKO and GLOBAL_JACKPOT always pass false for the heat board and the next
                // pair always pass true, whatever the raw data says.
                case BonusTypeId.PACHINKO:
                case BonusTypeId.GLOBAL_JACKPOT:
                    SetPachinkoImage(stateView, bonus, false);
                    break;
                case BonusTypeId.PLAY_F_SHAPES:
                case BonusTypeId.PLAY_FOUR_SYMBOLS:
                    SetPachinkoImage(stateView, bonus, true);
                    break;
                case BonusTypeId.CASINO_GUARD:
                    stateView.SetCasinoGuardImage();
                    break;
                case BonusTypeId.GOLDEN_BONUS:
                    stateView.SetGoldenBonusImage();
                    break;
                case BonusTypeId.CARD_BINGO:
                    stateView.SetCardsBingoImage();
                    break;
                // WAITED_STATER and the three clan types share one image.
                case BonusTypeId.WAITED_STATER:
                case BonusTypeId.CLAN_CHEST:
                case BonusTypeId.CLAN_GIFT:
                case BonusTypeId.CLAN_REWARD:
                    stateView.SetClanImage();
                    break;
                case BonusTypeId.CLAN_TOURNAMENT:
                    stateView.SetClansTournamentsImage();
                    break;
                case BonusTypeId.TRIGGER_DEMOLITION:
                    stateView.SetBonusManiaImage();
                    break;
                case BonusTypeId.TROPHIES:
                    stateView.SetTrophiesImage();
                    break;
                case BonusTypeId.AUCTION:
                    stateView.SetAuctionsImage();
                    break;
                case BonusTypeId.GAME_MANIA:
                    stateView.SetStarDiceBonusImage();
                    break;
                case BonusTypeId.MONEY_BONUS:
                case BonusTypeId.LOYALTY_BONUS:
                    stateView.SetCoinsImage();
                    break;
                case BonusTypeId.SILVER_LION:
                    stateView.SetSilverLionImage();
                    break;
                case BonusTypeId.COIN_PRIZE:
                    stateView.SetSlotoBucksImage();
                    break;
                case BonusTypeId.WHAMMY_MINIGAME:
                    stateView.SetWhammyMinigameImage();
                    break;
                case BonusTypeId.GAME_OF_THRONES_SLOT_TOURNAMENT_REWARD:
                    stateView.SetSagaImage();
                    break;
                // Offline coin prizes and full reloads share an image different from the one for
                // COIN_PRIZE.
                case BonusTypeId.COIN_PRIZE_OFFLINE:
                case BonusTypeId.FULL_RELOAD:
                    stateView.SetSlotoBossImage();
                    break;
                case BonusTypeId.SHINY_SHOW:
                    stateView.SetShinyShowImage();
                    break;
            }
        }

        /// <summary>
        /// Promotional bonuses follow the same SKU rules as compensation; only the fallback
        /// differs.
        /// </summary>
        private static void SetPromotionalImage(IInboxInnerImageView stateView, InboxBonusInnerModel bonus)
        {
            switch (bonus.MainSku)
            {
                case SkuId.BonusReward5_PK:
                case SkuId.BonusReward20_PK:
                case SkuId.GameReward100_PK:
                    stateView.SetBonusManiaImage();
                    break;
                case SkuId.GameReward200_PK:
                    stateView.SetBallinkoImage();
                    break;
                // Any other promotional SKU gets the generic promotion image.
                default:
                    stateView.SetPromotionImage();
                    break;
            }
        }

        /// <summary>
        /// Uses the same SKU rules as SetPromotionalImage, but unmatched SKUs fall back to
        /// SetLucyImage in place of the promotion image.
        /// </summary>
        private static void SetCompensationIcon(IInboxInnerImageView stateView, InboxBonusInnerModel bonus)
        {
            switch (bonus.MainSku)
            {
                case SkuId.BonusReward5_PK:
                case SkuId.BonusReward20_PK:
                case SkuId.GameReward100_PK:
                    stateView.SetBonusManiaImage();
                    break;
                case SkuId.GameReward200_PK:
                    stateView.SetBallinkoImage();
                    break;
                default:
                    stateView.SetLucyImage();
                    break;
            }
        }

        private static void SetCashback(InboxBonusInnerModel bonusModel, IInboxInnerImageView stateView)
        {
            // GetAdditionalData is asked for CashbackBonusInfo, and a null result leaves the image
            // unset.
            var data = bonusModel.GetAdditionalData<CashbackBonusInfo>();
            if (data == null)
            {
                return;
            }
            // cashbackType is matched against exact, case-sensitive strings, and any other value,
            // including null, matches no case and sets no image.
            switch (data.cashbackType)
            {
                case "CLUB":
                    // CLUB passes the bonus's own cashbackVip flag while CLUB_VIP always passes
                    // true, so both share SetCashbackImage and the VIP variant is chosen by this
                    // argument.
                    stateView.SetCashbackImage(data.cashbackVip);
                    break;
                case "CLUB_VIP":
                    stateView.SetCashbackImage(true);
                    break;
                case "VIP":
                    stateView.SetVipCashbackImage();
                    break;
                case "PROMO_DELUXE":
                    stateView.SetPaybackDeluxeImage();
                    break;
                case "PROMO_BASIC":
                    stateView.SetPaybackBasic();
                    break;
                case "PROMO_PLUS":
                    stateView.SetPaybackPlus();
                    break;
            }
        }

        /// <summary>
        /// isHeatBonus comes from the caller's bonus type and not from the SKU, so even the
        /// heat-named SKUs go through SetBallinkoImageByBoardType with the caller's flag.
        /// </summary>
        private static void SetPachinkoImage(IInboxInnerImageView stateView, InboxBonusInnerModel bonusModel, bool isHeatBonus)
        {
            var mainSkuId = bonusModel.MainSku;
            // These five SKUs go straight to the board image and never reach the SKU switch below.
            if (mainSkuId == SkuId.RewardBallsHeat_PK ||
                mainSkuId == SkuId.FreeBallsHeat_PK ||
                mainSkuId == SkuId.Pachinko01 ||
                mainSkuId == SkuId.Pachinko02 ||
                mainSkuId == SkuId.Pachinko03)
            {
                SetBallinkoImageByBoardType(stateView, isHeatBonus);
                return;
            }

            // Only SKUs not caught above reach this switch; BonusReward5_PK and BonusReward20_PK
            // get the bonus mania image as in the promotional rules, while GameReward100_PK has no
            // case here and falls to the default.
            switch (bonusModel.MainSku)
            {
                case SkuId.CardPack5:
                    stateView.SetCardPackImage();
                    break;
                case SkuId.Machine1:
                    stateView.SetGameManiaImage();
                    break;
                case SkuId.Machine11:
                    stateView.SetWildCardImage();
                    break;
                case SkuId.BonusReward5_PK:
                case SkuId.BonusReward20_PK:
                    stateView.SetBonusManiaImage();
                    break;
                case SkuId.BonusSlotPrize300:
                    stateView.SetLionMiniGameImage();
                    break;
                // Unmatched SKUs show the board image, the same result the five SKUs above get.
                default:
                    SetBallinkoImageByBoardType(stateView, isHeatBonus);
                    break;
            }
        }

        /// <summary>
        /// True selects the heat board image and false the plain one; callers pass either a fixed
        /// value or the raw user bonus check.
        /// </summary>
        private static void SetBallinkoImageByBoardType(IInboxInnerImageView stateView, bool isHeatBonus)
        {
            if (isHeatBonus)
            {
                stateView.SetBallinkoHeatImage();
                return;
            }

            stateView.SetBallinkoImage();
        }
    }
}
