namespace BRITEVEX.Pachinko.Service
{
    /// <summary>
    /// SKU identifiers for rewards. Unknown (-1) marks a missing reward, and Coins (0) is the
    /// bucket's base payout.
    /// </summary>
    public static class PachinkoSkuId
    {
        public const int Unknown = -1;
        public const int Coins = 0;
        public const int MegaBonanza = 26;
        public const int LevelBoom = 27;
        public const int Dice = 35;
        public const int Gems = 37;
        public const int Piggy = 42;
        public const int SlotoCards = 43;
        public const int GameMania = 64;
        public const int MiniGame = 74;
        public const int SicBo = 115;
        public const int MfeBonusGame = 117;
        public const int PiggyPinata = 118;
        public const int LionMiniGame = 200002;
        public const int MiniJackpotBalls = 968001;
        public const int JackpotBalls = 968002;
        // Names the tooltip texts use for the ids above (Cards, SicboFourDicesV2, MiniFreeGame, AddBall); Joker and
        // BallHits (a pin's hit counter, a key the tooltip templates use) have no id in the tree: guessed.
        public const int Cards = SlotoCards;
        public const int SicboFourDicesV2 = SicBo;
        public const int MiniFreeGame = MfeBonusGame;
        public const int AddBall = MiniJackpotBalls;
        public const int Joker = 119;
        public const int BallHits = 968003;

        public static bool IsCoinsSku(this int skuId)
        {
            return skuId == Coins;
        }

        /// <summary>
        /// True for every id except Unknown and Coins, including ids not listed here. For example,
        /// 968001 counts as additional.
        /// </summary>
        public static bool IsAdditionalSku(this int skuId)
        {
            return skuId != Unknown && skuId != Coins;
        }
    }
}
