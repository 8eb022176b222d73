// Stand-in for the payment page template library's command contract that lets go of the benefits' dynamic icons
// (PaymentPageTemplate.API.DynamicIconsContract).
namespace PaymentPageTemplate.API.DynamicIconsContract
{
    public interface IDisposeDynamicBenefitIconsCommand
    {
        void Execute();
    }
}
