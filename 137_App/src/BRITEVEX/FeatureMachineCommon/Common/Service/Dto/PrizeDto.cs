// The program's own machine feature common code (BRITEVEX.FeatureMachineCommon), written from its callers (125/TrophyMachine).

namespace BRITEVEX.FeatureMachineCommon.Common.Service.Dto
{
    public class PrizeDto
    {
        /// <summary>The icon of the prize (an asset of the machine's dynamic assets).</summary>
        public string image;

        /// <summary>The win line that won it; 0 for none.</summary>
        public int winLineId;

        public double amount;

        /// <summary>The SKU won (0: coins).</summary>
        public int skuId;

        public int quantity;

        public int multiplier;
    }
}
