/*
 * View contract for the inner item's image, with one setter per image kind. Every setter is
 * parameterless except SetCashbackImage, which takes a VIP flag even though a separate
 * SetVipCashbackImage also exists.
 */
namespace BRITEVEX.PlayerProfile.Inbox.View.Collect.Interface
{
    public interface IInboxInnerImageView
    {
        void SetLucyImage();
        
        void SetContestImage();

        /// <summary>
        /// This is the only setter with an argument, so the VIP cashback case can be reached two
        /// ways: through this flag or through SetVipCashbackImage.
        /// </summary>
        void SetCashbackImage(bool isVip);
        
        void SetVipCashbackImage();

        void SetPaybackDeluxeImage();

        /// <summary>
        /// SetPaybackBasic and SetPaybackPlus lack the Image suffix that the other setters carry,
        /// so search for them by these exact names.
        /// </summary>
        void SetPaybackBasic();

        void SetPaybackPlus();

        void SetPromotionImage();
        
        void SetMysteryImage();
        
        void SetBallinkoImage();
        
        void SetBallinkoHeatImage();

        void SetBonusManiaImage();

        void SetStampCardImage();

        void SetDailyDashImage();

        void SetLeprechaunImage();

        void SetRewardedVideoImage();

        void SetCoinsPromoCodeImage();

        void SetPiggyPromoCodeImage();

        void SetGemsPromoCodeImage();

        void SetGameManiaImage();

        void SetCardPackImage();

        void SetWildCardImage();

        void SetGoldenBonusImage();

        void SetCardsBingoImage();

        void SetClanImage();

        void SetClansTournamentsImage();

        void SetCompensationImage();

        void SetTrophiesImage();

        void SetAuctionsImage();

        void SetMoleImage();

        void SetRubyVsPerlImage();

        void SetStarDiceBonusImage();

        void SetCoinsImage();

        void SetLionMiniGameImage();

        void SetSilverLionImage();

        void SetShinyShowImage();

        void SetSlotoBucksImage();

        void SetSlotoBossImage();

        void SetWhammyMinigameImage();

        void SetCasinoGuardImage();

        void SetSagaImage();
    }
}
