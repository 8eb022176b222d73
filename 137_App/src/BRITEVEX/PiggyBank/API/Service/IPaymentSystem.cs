// Stand-in written from the program's callers: BRITEVEX.PiggyBank.API.Service.IPaymentSystem is used here but not held by this program.

namespace BRITEVEX.PiggyBank.API.Service
{
    public partial interface IPaymentSystem
    {
        dynamic GetPaymentPageForPiggy();
        global::System.Threading.Tasks.Task<global::BRITEVEX.PiggyBank.API.Service.PaymentPage<global::BRITEVEX.Payments.API.Model.BonusData>> GetPaymentPage<T>(dynamic featured);
    }
}
