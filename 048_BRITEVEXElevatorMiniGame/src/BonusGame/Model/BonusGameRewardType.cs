/*
 * Reward type strings in the upper case the service sends. None is the empty string, which is also
 * what unknown types map to.
 */
namespace BRITEVEX.ElevatorMiniGame.BonusGame.Model
{
    public static class BonusGameRewardType
    {
        public const string None = "";
        public const string Coins = "COINS";
        public const string EndGame = "END_GAME";
        public const string Goods = "GOODS";

        // Goods
        public const string Ballinko = "BALLINKO";
        public const string BallinkoDelux = "BALLINKO_DELUX";
    }
}
