/*
 * Write side paired with the read storage; each call sets one payment page info.
 */
using BRITEVEX.ClansMascot.Character.ItemList.Payments.Model;

namespace BRITEVEX.ClansMascot.Character.ItemList.Payments.Storage
{
    public interface IClansMascotPaymentInfoStorageMutable
    {
        void SetPaymentInfo(ClansMascotPaymentPageInfo paymentInfo);
    }
}
