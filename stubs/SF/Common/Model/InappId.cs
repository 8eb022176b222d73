// Stand-in for the framework's in-app item ids (SF.Common.Model.InappId): the SKUs of the goods a feature names, as
// 125/TrophyMachine's win line texts name them.
namespace SF.Common.Model
{
    public static class InappId
    {
        public static readonly SkuId SlotocardsPackStarterPack = SkuId.SlotoCards;
        public static readonly SkuId Wild = SkuId.WildCard;
        public static readonly SkuId BlastPick = SkuId.BlastPick;
        public static readonly SkuId Hint = SkuId.HINTS;
        public static readonly SkuId Dice_Roll_1 = SkuId.DiceRoll;
        public static readonly SkuId TrainTicket = SkuId.TrainTicket;
        public static readonly SkuId MegaBonanzaPack = SkuId.MegaBonanza;
        public static readonly SkuId GemsBundle = SkuId.Gems;
        public static readonly SkuId SlotoClubPoints = SkuId.SlotoClubPoints;
        public static readonly SkuId StarDice = SkuId.StarDice;
        public static readonly SkuId LevelBoom = SkuId.LevelBoom;
    }
}
