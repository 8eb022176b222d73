/*
 * Keeps the latest known price per item id in memory. Reads go through one interface and writes
 * through the other.
 */
using System.Collections.Generic;
using System.Linq;
using BRITEVEX.ClansMascot.Character.ItemList.Payments.Model;

namespace BRITEVEX.ClansMascot.Character.ItemList.Payments.Storage
{
    public class ClansMascotPaymentInfoStorage : IClansMascotPaymentInfoStorage, IClansMascotPaymentInfoStorageMutable
    {
        private readonly Dictionary<string, ClansMascotPaymentPageInfo> _paymentPageInfos =
            new Dictionary<string, ClansMascotPaymentPageInfo>();

        public ClansMascotPaymentPageInfo[] GetPaymentInfo()
        {
            // Returns a copy, so later writes do not alter an array already handed out. Dictionary
            // enumeration order is not defined.
            return _paymentPageInfos.Values.ToArray();
        }

        public void SetPaymentInfo(ClansMascotPaymentPageInfo paymentInfo)
        {
            // Indexer assignment adds or overwrites, so for a duplicate item id only the last
            // price is kept. Options whose id could not be extracted all share one key.
            _paymentPageInfos[paymentInfo.ItemId] = paymentInfo;
        }
    }
}
