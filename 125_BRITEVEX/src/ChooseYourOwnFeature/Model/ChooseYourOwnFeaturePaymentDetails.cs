/*
 * Price and page attribute id for one spins amount.
 */
namespace BRITEVEX.ChooseYourOwnFeature.Model
{
    public class ChooseYourOwnFeaturePaymentDetails
    {
        public double Cost { get; set; }
        public long PageAttributeId { get; set; }
    }
}
