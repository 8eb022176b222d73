// Stand-in for the framework's payment kinds (BRITEVEX.Payments.API.Model.PaymentType): what a purchase pays for, sent
// with the transaction it creates at the payment service.
namespace BRITEVEX.Payments.API.Model
{
    public enum PaymentType
    {
        Undefined,
        PaymentPage,
        PayPiggy,
        SecondCurrencyPackage,
    }
}
