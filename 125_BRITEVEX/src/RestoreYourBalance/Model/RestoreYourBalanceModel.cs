/*
 * Message payload for a balance restore offer; Empty is a shared sentinel meaning no offer is
 * pending.
 */
namespace BRITEVEX.RestoreYourBalance.Model
{
    public class RestoreYourBalanceModel
    {
        public static readonly RestoreYourBalanceModel Empty = new RestoreYourBalanceModel();

        public double maxBalance;
        public double millisAgo;
        public double minThreshold;
        public long masterPackageId;
        public string offerUuid;
    }
}
