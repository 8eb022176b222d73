/*
 * An item's amount as a double; GetSkuAmount sums it over the items of one SKU id.
 */
namespace BRITEVEX.SkuHandler.API.Model.Data
{
    public class SkuDataAmountModel : SkuDataModelBase
    {
        public SkuDataAmountModel(double amount, string subSkuId) : base(subSkuId)
        {
            Amount = amount;
        }

        public double Amount { get; }

        /// <summary>
        /// The cast truncates toward zero, so 2.9 gives 2 and -1.5 gives -1.
        /// </summary>
        public int IntAmount => (int)Amount;
    }
}
