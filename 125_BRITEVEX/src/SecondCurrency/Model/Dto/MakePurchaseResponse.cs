/*
 * Holds a currency id and the resulting balance of a purchase reply.
 */
namespace BRITEVEX.SecondCurrency.Model.Dto
{
    public class MakePurchaseResponse
    {
        public int currencyId;

        public double balance;
    }
}
