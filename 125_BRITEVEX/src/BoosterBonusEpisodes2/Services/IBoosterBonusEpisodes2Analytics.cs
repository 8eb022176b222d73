/*
 * Analytics contract for episodes-2 booster bonus events. Every method takes the same three
 * strings: bonus type, launch mode and game uid. SendBonusNoCoins and SendBonusSpentGems add a
 * fourth string, fromUpgrade or spentGems, so those values arrive already as text.
 */
namespace BRITEVEX.BoosterBonusEpisodes2.Services
{
    public interface IBoosterBonusEpisodes2Analytics
    {
        void SendBonusMissOut(string bonusType, string launchMode, string gameUId);

        void SendBonusMissOutYes(string bonusType, string launchMode, string gameUId);

        void SendBonusMissOutNo(string bonusType, string launchMode, string gameUId);

        void SendBonusTakeIt(string bonusType, string launchMode, string gameUId);

        void SendBonusTakeItEnoughCoins(string bonusType, string launchMode, string gameUId);

        void SendBonusUpgrade(string bonusType, string launchMode, string gameUId);

        void SendBonusUpgradeBuyGemsAccepted(string bonusType, string launchMode, string gameUId);

        void SendBonusUpgradeBuyGemsRejected(string bonusType, string launchMode, string gameUId);

        void SendBonusUpgradeEnoughGems(string bonusType, string launchMode, string gameUId);

        void SendBonusNoCoins(string bonusType, string launchMode, string gameUId, string fromUpgrade);

        /// <summary>
        /// spentGems is a string, so the caller chooses its number format.
        /// </summary>
        void SendBonusSpentGems(string bonusType, string launchMode, string gameUId, string spentGems);
    }
}
