// Stand-in for the in-app API's triggers (BRITEVEX.InApp.API.Model.InAppEventType, where its callers read it): the moments of the game at
// which the user messages service may have in-app messages for the player.
namespace BRITEVEX.InApp.API.Model
{
    public enum InAppEventType
    {
        /// <summary>The game (or a machine) became active.</summary>
        BecomeActive = 0,
        /// <summary>The player opened the clan lobby.</summary>
        ClanLobby,
        /// <summary>The player's deposits reached the cashback's goal.</summary>
        DepositAchieved,
        /// <summary>The player closed the news feed.</summary>
        NewsFeedClosed,
        /// <summary>The player opened the piggy bank's purchase popup.</summary>
        Piggy,
        ForceShow,
        /// <summary>The player opened the clan wall.</summary>
        WallOpened,
        /// <summary>The golden spin offer shows after a mega bonus spin (125/MegaBonus).</summary>
        MegaBonus,
        /// <summary>The offer before the premium lotto draw (125/LottoBonus).</summary>
        BeforeLottoBonusPremium,
        /// <summary>The loyalty perks offer on 047's double mini-game.</summary>
        VIPGoldNow
    }
}
