/*
 * Read side of payment storage, returning the stored payment page options as an array.
 */
using BRITEVEX.ClansMascot.Character.ItemList.Payments.Model;

namespace BRITEVEX.ClansMascot.Character.ItemList.Payments.Storage
{
    public interface IClansMascotPaymentInfoStorage
    {
        ClansMascotPaymentPageInfo[] GetPaymentInfo();
    }
}
