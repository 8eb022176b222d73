// Stand-in for the analytics proxy's payment kinds (BRITEVEX.Analytics.Proxy.RealMoneyPayments.PaymentType): a free
// option or a real-money one, as numbers; the gems offer reads its real-money option by this number.
namespace BRITEVEX.Analytics.Proxy.RealMoneyPayments
{
    public static class PaymentType
    {
        public const int Free = 0;
        public const int RealMany = 1;
    }
}
