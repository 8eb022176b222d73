// Stand-in for the framework's purchase details (BRITEVEX.Payments.API.Model.PurchaseSpecificInfo): how many of the goods
// a purchase gave.
namespace BRITEVEX.Payments.API.Model
{
    public class PurchaseSpecificInfo
    {
        public double paymentQuantity;
        public double coinsAdded;
    }
}
