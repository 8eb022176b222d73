// The program's own machine feature common code (BRITEVEX.FeatureMachineCommon), written from its callers (125/TrophyMachine).
using SF.Common.Model;

namespace BRITEVEX.FeatureMachineCommon.Common.Model.Models
{
    /// <summary>
    /// One prize from a spin, fixed once built; the prize builder casts the reply's integer SKU id
    /// to SkuId.
    /// </summary>
    public class PrizeModel
    {
        public PrizeModel(string imageName, int winLineId, double amount, SkuId skuId, int quantity, int multiplier)
        {
            ImageName = imageName;
            // A value of 0 or below means no win line: the win line builder skips such prizes and
            // takes each positive id only once.
            WinLineId = winLineId;
            Amount = amount;
            SkuId = skuId;
            Quantity = quantity;
            Multiplier = multiplier;
        }

        public string ImageName { get; }
        public int WinLineId { get; }
        public double Amount { get; }
        public SkuId SkuId { get; }
        public int Quantity { get; }
        public int Multiplier { get; }
    }
}
