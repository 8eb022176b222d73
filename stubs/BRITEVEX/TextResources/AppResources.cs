// Stand-in for the app's text resources (BRITEVEX.TextResources.AppResources): the texts the code formats with.
namespace BRITEVEX.TextResources
{
    public static partial class AppResources
    {
        /// <summary>A dollar amount; {0} is the number.</summary>
        public static string DollarAmountTemplate => "${0}";

        /// <summary>The free-spin indicator's label (machine 498): one free spin left, and more.</summary>
        public static string Panels_Top_scene_freeSpinTxt_FreeSpin => "FREE SPIN";

        public static string Panels_Top_scene_freeSpinsTxt_FreeSpin => "FREE SPINS";

        public static string Popups_title_OopsWithDots => "Oops...";
        public static string Popups_title_SpaceOopsDots => " Oops...";
        public static string Popups_line_YouHaveAlreadyPlayedBounusOnAnotherDevice => "You have already played this bonus on another device.";

        /// <summary>The clan invite shared to another app (123's ClanSharingInviteCommand); {0} is the invite link.</summary>
        public static string ClanSharingLinkText => "Join my clan! {0}";

        public static string ClanSharingLinkSubject => "Clan invite";

        public static string Popups_title_OopsEMark => "Oops!";

        /// <summary>A great choice the player has too few flames to unlock (125/Stories).</summary>
        public static string SlotoStories_Out_Of_Great_Choice => "You don't have enough flames to unlock this choice.";

        /// <summary>The two answers of a story's character look question (125/Stories): take the new look, or keep the old one.</summary>
        public static string Story_Style_Yes => "Yes";

        public static string Story_Style_Stay => "Stay the same";

        public static string Popups_title_OopsEMark_upper => "OOPS!";

        /// <summary>A gift that could not be collected (125's FeaturePromoPopup); {0} is the gift's name.</summary>
        public static string Feature_promo_collect_error_line0 => "We could not collect your {0}.";

        public static string Feature_promo_collect_error_line1 => "Please try again later.";

        public static string Feature_promo_collect_error_line2 => "If it goes on, contact support.";

        /// <summary>The name of a gift in the collect error (125's FeaturePromoPopup): any gift, and gems.</summary>
        public static string FeaturePromoErrorGiftName_Default => "gift";

        public static string FeaturePromoErrorGiftName_Gems => "gems";

        /// <summary>The card album cannot be reached (125/AlbumRecompletion's errors, 123's card album).</summary>
        public static string SlotoCards_ErrorConfig_Line2 => "The card album is under maintenance.";
        public static string EvteriaCards_ErrorConfig_Line3 => "Please try again later.";

        public static string Popups_line_SomethingBadHappened => "Something bad happened. Please try again later.";

        /// <summary>A bonus game could not be started or played.</summary>
        public static string Calendar_ErrorPopup_Text => "The calendar is not available right now. Please try again later.";

        public static string MiniGame_ErrorPopup_Text => "The bonus game is not available right now. Please try again later.";

        /// <summary>The language could not be switched.</summary>
        public static string Language_Switching_Error => "The language could not be changed. Please try again later.";

        public static string SomethingWentWrong => "Something went wrong";

        /// <summary>The clans feature's name, as the update-client popup names what needs the newer version.</summary>
        public static string FeatureClans => "Clans";

        public static string Minutes => "minutes";

        public static string Minute => "minute";

        public static string Seconds => "seconds";

        public static string Popups_btnName_Ok => "OK";

        /// <summary>The stamp card could not be loaded (125's StampCards).</summary>
        public static string StampCardsCantLoadTitle => "Stamp Card";

        public static string StampCardsCantLoadMessage => "We could not load your stamp card. Please try again later.";

        public static string Payments_title_PurchaseSuccessful => "Purchase successful!";

        /// <summary>The piggy popup's titles (125/PiggyBank): before the break and while the piggy is being broken.</summary>
        public static string Popups_scenePiggyMoneyBox_BreakTitle => "Break your piggy bank!";

        public static string Popups_scenePiggyMoneyBox_KeepBreakingTitle => "Keep breaking!";

        /// <summary>The piggy's break price (125/PiggyBank's popup); {0} is the price with its sign, {1} what follows it.</summary>
        public static string Popups_scenePiggyMoneyBox_PriceFormat => "Break it for {0}{1}";

        /// <summary>The piggy's break price in gems; {0} is the price, the gem sign follows.</summary>
        public static string Popups_scenePiggyMoneyBox_PriceFormat_forGems => "Break it for {0}";

        /// <summary>How many percent more coins the piggy gives; {0} is the number.</summary>
        public static string PiggyPromocodePercent => "+{0}%";

        /// <summary>An amount shown with an outward sign; {0} is the amount.</summary>
        public static string ExternalSignTemplate => "+{0}";

        public static string Payments_title_PurchaseFailed => "Purchase failed";

        public static string Payments_line_PurchaseFailed => "Your purchase did not go through. You were not charged.";

        /// <summary>The store was paid and the game's server did not verify it yet.</summary>
        public static string Payments_line_PurchaseNotVerified => "We could not confirm your purchase yet. It will be added once confirmed.";

        public static string Payments_line_PaymentsRestricted => "Purchases are not allowed on this device.";

        /// <summary>{0}: the coins bought.</summary>
        public static string Payments_line_CoinsAdded => "{0} coins were added to your balance.";

        /// <summary>{0}: the gems bought.</summary>
        public static string Payments_line_GemsAdded => "{0} gems were added to your balance.";

        /// <summary>{0}: the minutes the booster runs.</summary>
        public static string Payments_line_BoosterActive => "Your booster is active for {0} minutes.";

        /// <summary>The puzzle game's extra-pick rounds left (094's out-of-picks view); {0} is the count.</summary>
        public static string Puzzlegame_Shiny_OutOfPicks_RoundsLeft_Single => "{0} round left";

        public static string Puzzlegame_Shiny_OutOfPicks_RoundsLeft_Plural => "{0} rounds left";

        /// <summary>The out-of-picks screen's button when nothing was won (094).</summary>
        public static string Puzzlegame_Exit => "Exit";

        public static string Popups_btnName_Go => "Go";

        public static string Popups_btnName_BackToLobby => "Back to lobby";

        /// <summary>The personal jackpots could not be loaded (the popup's title).</summary>
        public static string PersonalJackpotsErrorMessage => "Jackpots are not available right now";

        /// <summary>The personal jackpots could not be loaded (the popup's message).</summary>
        public static string PersonalJackpotsInfoMessage => "Please try again later.";

        /// <summary>The player's login is restricted; {0} is a line break.</summary>
        public static string Popups_loginRestricted => "Your login has been restricted.{0}Please contact support.";

        public static string Popups_PlayerProfileMaintenance_title => "Profile under maintenance";

        public static string Popups_PlayerProfileMaintenance_line1 => "The profile is being improved.";

        public static string Popups_PlayerProfileMaintenance_line2 => "Please come back later.";

        public static string Popups_socialNetworkProblem => "We could not reach the social network. Please try again later.";

        public static string Popups_connectionLost => "Connection lost";

        public static string Popups_genericError => "Something went wrong. Please try again.";

        public static string Popups_localConnectionError => "Please check your internet connection and try again.";

        /// <summary>The message when a machine (named) could not be downloaded.</summary>
        public static string Popups_machineDownloadError => "{0} could not be downloaded. Please check your internet connection and try again.";

        public static string Popups_btnName_Okay => "Okay";

        public static string FeatureCurrentlyNotAvailable => "This feature is currently not available.";

        /// <summary>A watched video's reward is late.</summary>
        public static string RewardedVideos_RewardDelay_Title => "Your reward is on its way";

        public static string RewardedVideos_RewardDelay_Text => "Your video reward is taking longer than usual. It will arrive shortly.";
            // 125's gift coupons: collect errors and the social requests that tell friends of a gift.
        public static string Popups_title_Oops => "Oops";

        public static string Popups_title_Sorry => "Sorry";

        public static string Popups_title_SorryEMark => "Sorry!";

        public static string Popups_message_AnErrorOccurred => "An error occurred.";

        public static string Popups_message_WeAreWorking => "We are working on it. Please come back soon.";

        public static string Popups_line_WeUnableCollectGift => "We were unable to collect your gift.";

        public static string Popups_line_PleaseTryAgainLater => "Please try again later.";

        public static string Popups_line_TryAgain_upper => "TRY AGAIN";

        public static string Popups_line_GiftAlreadyExpired => "This gift has already expired.";

        public static string Popups_line_GiftCouldNotBeCollected => "This gift could not be collected.";

        public static string GiftManager_text_ThankYouCoins => "Thank you for the coins! Here are some back.";

        public static string GiftManager_text_ThankYouMysteryGift => "Thank you for the mystery gift! Here is one back.";

        public static string GiftManager_text_FreeCoinsForYou => "Free coins for you!";

        public static string GiftManager_text_MysteryGift => "A mystery gift for you!";

        public static string GiftManager_text_Title_CollectiblesCard => "A card for you";

        public static string GiftManager_text_Body_CollectiblesCard => "I sent you a card for your album!";
    

        public static string Adventures_Lobby_Icon_Timer_Days => "days";

        public static string Adventures_Lobby_Icon_Timer_Day => "day";

        public static string SnakeExpiredPlural => "days";

        public static string SnakeExpiredSingular => "day";

        /// <summary>The Snakes wall trade's item; one dice roll given.</summary>
        public static string Snake_WallTrade_DiceRoll => "Dice Roll";

        public static string Snake_WallTrade_OneDiceRoll => "1 Dice Roll";

        /// <summary>{0}: the rolls left.</summary>
        public static string Snake_Map_RollsLeft => "{0} Rolls Left";

        /// <summary>{0}: the rolls kept for later.</summary>
        public static string Snake_AreYouSure_RollsSaved => "Your {0} rolls will be saved";

        /// <summary>{0}: the rolls won.</summary>
        public static string Snake_DicePrize_Description => "You won {0} extra rolls!";

        /// <summary>{0}: the amount.</summary>
        public static string Plus_X => "+{0}";

        /// <summary>{0}: the coins won.</summary>
        public static string Snake_FinalPrize_WinAmount => "{0}";

        /// <summary>{0}: the rolls received.</summary>
        public static string Snake_DiceReceived_RollsAmount => "{0} Rolls";

        /// <summary>{0}: the board's coins prize.</summary>
        public static string Snake_TopPanel_Reward => "{0}";

        /// <summary>{0}: the board completed.</summary>
        public static string Snake_FinalPrize_BoardName => "{0} Complete!";

        /// <summary>{0}: the challenge's coins prize.</summary>
        public static string Snake_Map_ChallengeReward => "{0}";

        /// <summary>{0}: the rolls left.</summary>
        public static string Snake_Dice_LeftRolls => "{0} Rolls Left";

        /// <summary>The bottom panel's bet label (126's machines): the total bet, the average bet of a bet mode, the active bet.</summary>
        public static string Facelift_Slot_Bottom_Panel_Total_Bet => "TOTAL BET";

        public static string Facelift_Slot_Bottom_Panel_Average_Bet => "AVERAGE BET";

        public static string Facelift_Slot_Bottom_Panel_Active_Bet => "ACTIVE BET";

        /// <summary>Game477's free-spins start popup: "with {0}" and " and {0}" join the wild reels ({0} of them) and the reel arrays ({0}).</summary>
        public static string Ruby_Vs_Pearl_Start_Fs_With_Text => "WITH {0}";

        public static string Ruby_Vs_Pearl_Start_Fs_And_Text => " AND {0}";

        public static string Ruby_Vs_Pearl_Start_Fs_Wild_Reels_Text => "{0} WILD REELS";

        public static string Ruby_Vs_Pearl_Start_Fs_Wild_Reel_Text => "{0} WILD REEL";

        public static string Ruby_Vs_Pearl_Start_Fs_Reel_Arrays_Text => "{0} REEL ARRAYS";

        public static string Ruby_Vs_Pearl_Start_Fs_Reel_Array_Text => "{0} REEL ARRAY";

        /// <summary>A bonus game interrupted earlier and kept for the player (125's BonusRestorePopup).</summary>
        public static string BonusSaved => "Bonus saved!";

        public static string BonusUnexpectedly => "Your bonus game ended unexpectedly.";

        public static string HitPlayBonus => "Hit play to continue your bonus.";

        public static string CapitalPlay => "PLAY";

        public static string Bonus_ErrorOccurred => "An error occurred in the bonus game.";

        public static string Booster_LevelBoomFullName => "Level Boom";

        /// <summary>The free-spins panel's balance: a number format.</summary>
        public static string CoinsBalanceFormat => "#,0";

        /// <summary>The free spins left, one and several (125's both-sides free-spins indicator).</summary>
        public static string Custom_freeSpinRemainingTxt_FreeSpin => "FREE SPIN";

        public static string Custom_freeSpinsRemainingTxt_FreeSpin => "FREE SPINS";

        public static string DynamicPaytableBet => "BET";

        /// <summary>The jackpot cheat popup (125's JackpotCheat).</summary>
        public static string JackpotCheat_CheatPopup_DefaultCheatValue => "0";

        public static string JackpotCheat_CheatPopup_SendCheatBtnText => "Send cheat";

        public static string JackpotCheat_StopOnWheel => "Stop on wheel";

        public static string JackpotCheat_WinJackpot => "Win jackpot";

        public static string Popups_btnName_GoToLobby => "Go to lobby";

        public static string Popups_btnName_PlayItNow => "Play it now";

        public static string Popups_btnName_Share => "Share";

        public static string Popups_btnName_ShareFreeSpins => "Share free spins";

        public static string Popups_btnName_Start => "Start";

        public static string Popups_line_AlreadyPlayedBonus => "You have already played this bonus.";

        /// <summary>The balance shown differs from the server's; {0} the shown balance, {1} the real one, {2} the delta.</summary>
        public static string Popups_line_BalanceDesync => "Balance out of sync: shown {0}, real {1}, delta {2}.";

        public static string Popups_title_BalanceDesync => "Balance out of sync";

        public static string Popups_line_ClosePlatform => "Please close the game on the other device.";

        public static string Popups_line_YouPlayingSomewhereElse => "You are playing somewhere else.";

        public static string Popups_line_HurryUpReleaseComing => "Hurry up, the release is coming!";

        public static string Popups_title_NotImplemented => "Not implemented";

        /// <summary>N of a kind (125's NInRowPopup); {0} is the count in words.</summary>
        public static string Popups_sceneFiveOfaKindPopup_titleTxt0 => "{0} of a kind!";

        public static string Popups_title_Five => "Five";

        public static string Popups_title_Six => "Six";

        public static string Popups_title_Seven => "Seven";

        public static string Popups_title_Eight => "Eight";

        public static string Popups_title_Nine => "Nine";

        public static string Popups_title_Ten => "Ten";

        /// <summary>Free-fall and free-spin bonuses restored after a break (125's RespinRecoveryComponent).</summary>
        public static string Popups_sceneGenericPopup_title_FreeFallRescue => "Free fall rescue";

        public static string Popups_sceneGenericPopup_line0_FreeFallRescueMessage => "Your free fall was restored.";

        public static string Popups_sceneGenericPopup_title_FreeSpeenBonusRescue => "Free spin bonus rescue";

        public static string Popups_sceneGenericPopup_line0_FreeSpeenBonusRescueMessage => "Your free spin bonus was restored.";

        /// <summary>The rescue popup's one button (125's RespinRecoveryComponent).</summary>
        public static string Popups_sceneGenericPopup_centerButtonBtnName_Play => "Play";

        public static string Popups_sceneNotEnoughCoinsPopup__title1Txt_YouDontHaveEnough => "You don't have enough";

        public static string Popups_sceneNotEnoughCoinsPopup__title2Txt_CoinsForThisBet => "coins for this bet";

        public static string Popups_sceneOutOfCoinsPopup_btnName_BuyCoins => "Buy coins";

        public static string Popups_sceneOutOfCoinsPopup_titleTxt_YouAreOutOfCoins => "You are out of coins";

        public static string Popups_title_ShareYourLuck => "Share your luck";

        public static string Popups_title_YouHaveWon => "You have won";

        public static string Popups_title_Your => "Your";
        /// <summary>A coins amount (123's album completed popup); {0} is the number.</summary>
        public static string CoinsAmountText => "{0} coins";

        /// <summary>A set's reward (123's album set screen); {0} is the formatted amount.</summary>
        public static string SlotoCards_SetReward => "{0} coins";

        public static string SlotoCards_AlbumTitle => "Album";

        /// <summary>The date of a card history entry (123), as a .NET date format.</summary>
        public static string History_DateFormat => "MM/dd/yyyy";

        public static string Popups_CollectiblesDuplicates_Error => "We could not load your duplicate cards. Please try again later.";

        public static string Popups_CollectiblesWildCard_Error => "We could not load your wild card. Please try again later.";

        public static string CollectiblesAlbumComplete_Bonus_Collect_Error => "We could not collect your album reward. Please try again later.";

        public static string CollectiblesSetComplete_Bonus_Collect_Error => "We could not collect your set reward. Please try again later.";

        /// <summary>Machine 478's repeat-win amount on its free-spins start popup ('Q' marks read as '#'); {0} is the amount.</summary>
        public static string MightySilverback_RepeatWinAmountFreeSpinsDialogueTemplate => "REPEAT WIN AMOUNT: {0}";

        /// <summary>Machine 478's repeat-win amount on its coin-grab welcome popup; {0} is the amount.</summary>
        public static string MightySilverDeluxe_RepeatWinAmountCoinGrabDialogueTemplate => "REPEAT WIN AMOUNT: {0}";
    

        /// <summary>A feature under maintenance (125/TrophyMachine): its notice's title and lines.</summary>
        public static string Maintenance_Under_Construction_Title => "Under construction";
        public static string Popups_FeatureMaintenance_line1 => "This feature is under maintenance.";
        public static string Popups_FeatureMaintenance_line2 => "Please come back later.";

        /// <summary>The trophy machine's error popup (125/TrophyMachine).</summary>
        public static string TrophyMachineSomethingHappened => "Something happened.";
        public static string TrophyMachineRefreshGame => "Please try again later.";

        /// <summary>A trophy machine win line's text (125/TrophyMachine), singular and plural; {0} is the amount.</summary>
        public static string TrophyMachine_WinLineOther => "{0}";
        public static string TrophyMachine_WinLineSlotoCardsPackSingular => "{0} CARD PACK";
        public static string TrophyMachine_WinLineSlotoCardsPackPlural => "{0} CARD PACKS";
        public static string TrophyMachine_WinLineWildCardSingular => "{0} WILD CARD";
        public static string TrophyMachine_WinLineWildCardPlural => "{0} WILD CARDS";
        public static string TrophyMachine_WinLineBlastPickSingular => "{0} BLAST PICK";
        public static string TrophyMachine_WinLineBlastPickPlural => "{0} BLAST PICKS";
        public static string TrophyMachine_WinLineHintSingular => "{0} HINT";
        public static string TrophyMachine_WinLineHintPlural => "{0} HINTS";
        public static string TrophyMachine_WinLineDiceRollSingular => "{0} DICE ROLL";
        public static string TrophyMachine_WinLineDiceRollPlural => "{0} DICE ROLLS";
        public static string TrophyMachine_WinLineTrainTicketSingular => "{0} TRAIN TICKET";
        public static string TrophyMachine_WinLineTrainTicketPlural => "{0} TRAIN TICKETS";
        public static string TrophyMachine_WinLineMegaBonanzaSingular => "{0} MEGA BONANZA";
        public static string TrophyMachine_WinLineMegaBonanzaPlural => "{0} MEGA BONANZAS";
        public static string TrophyMachine_WinLineGemsSingular => "{0} GEM";
        public static string TrophyMachine_WinLineGemsPlural => "{0} GEMS";
        public static string TrophyMachine_WinLineSlotoClubPointsSingular => "{0} CLUB POINT";
        public static string TrophyMachine_WinLineSlotoClubPointsPlural => "{0} CLUB POINTS";
        public static string TrophyMachine_WinLineStarDiceSingular => "{0} STAR DICE";
        public static string TrophyMachine_WinLineStarDicePlural => "{0} STAR DICE";
        public static string TrophyMachine_WinLineLevelBoomSingular => "{0} LEVEL BOOM";
        public static string TrophyMachine_WinLineLevelBoomPlural => "{0} LEVEL BOOMS";
        public static string TrophyMachine_WinLineGoldCardSingular => "{0} GOLD CARD";
        public static string TrophyMachine_WinLineGoldCardPlural => "{0} GOLD CARDS";
        // The mega bonus wheel (125/MegaBonus): its multiplier words, sharing, boost-me offer and permission popups.
        public static string Double => "DOUBLE";
        public static string Triple => "TRIPLE";
        public static string Letter_X => "X";
        public static string Sharing_MegaBonus_MegaBonusSharingTitle => "Mega Bonus!";
        public static string Sharing_MegaBonus_MegaBonusSharingDescription => "I just won the Mega Bonus! Come and spin it too!";
        public static string MegaBonus_BoostMe_Get => "GET X{0} MEGA BONUS FOR {1} DAYS";
        public static string MegaBonus_BoostMe_For => "FOR {1}{0}";
        public static string Popups_btnName_Next => "NEXT";
        // The star dice bonus (125/StarDiceBonus).
        public static string Popups_line_YourStarDiceResultIs => "Your Star Dice result: {0} x {1} = {2} coins";
        public static string Booster_StarDiceFullName => "Star Dice";
        public static string Popups_btnName_Collect => "COLLECT";
        /// <summary>047's double mini-game: its button and its spin line.</summary>
        public static string LuckySpin_SpinButton => "SPIN";
        public static string LuckySpin_SpinText => "SPIN TO MULTIPLY YOUR PURCHASE";
        public static string Popups_line_StarDiceIsExperiencing => "Star Dice is experiencing technical difficulties. Please try again later.";
        // The adventures jackpot's panel and popups (025).
        public static string AdventuresJackpot_JackpotPanel_WinnerField => "WINNER";
        public static string AdventuresJackpot_PrizeWinPopup_CollectAndQuestField => "COLLECT & QUEST";
        public static string AdventuresJackpot_PrizeWinPopup_DontStopField => "Don't stop now!";
        public static string AdventuresJackpot_PrizeWinPopup_KeepOnQuestingField => "Keep on questing";
        public static string AdventuresJackpot_PrizeWinPopup_LetsGoField => "LET'S GO";
        public static string AdventuresJackpot_PrizeWinPopup_YouJustWonField => "You just won";
        public static string AdventuresJackpot_WinJackpotPopup_GrandJackpotHeaderField => "GRAND JACKPOT";
        public static string AdventuresJackpot_WinJackpotPopup_MajorJackpotHeaderField => "MAJOR JACKPOT";
        public static string AdventuresJackpot_WinJackpotPopup_MinorJackpotHeaderField => "MINOR JACKPOT";
        public static string AdventuresJackpot_WinJackpotPopup_SharingTextField => "Share with friends";
    }
}
