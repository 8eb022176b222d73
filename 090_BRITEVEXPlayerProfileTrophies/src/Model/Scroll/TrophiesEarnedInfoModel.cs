/*
 * Immutable medal counts per type for the earned-info row. The arguments are all positional ints,
 * so callers must pass them in silver, bronze, gold, purple order.
 */
namespace BRITEVEX.PlayerProfile.Trophies.Model.Scroll
{
    public class TrophiesEarnedInfoModel
    {
        public readonly int SilverAmount;
        public readonly int BronzeAmount;
        public readonly int GoldenAmount;
        public readonly int PurpleAmount;
 
        public TrophiesEarnedInfoModel(int silverAmount, int bronzeAmount, int goldenAmount, int purpleAmount)
        {
            SilverAmount = silverAmount;
            BronzeAmount = bronzeAmount;
            GoldenAmount = goldenAmount;
            PurpleAmount = purpleAmount;
        }
    }
}
