// Stand-in for the framework's developer switch for fake payments (dev builds only); off unless set.
namespace SM.FakePayments
{
    public class FakePaymentsSetting
    {
        private static readonly FakePaymentsSetting Current = new FakePaymentsSetting();

        public static FakePaymentsSetting Instance() => Current;

        public bool FakePaymentsEnabled { get; set; }
    }
}
