namespace BRITEVEX.PaymentPageFacelift.Controller
{
    /// <summary>The payment page's remote settings: the address of its tutorial video (none: no tutorial).</summary>
    public interface IPaymentPageFaceliftDynamicConfigSettings
    {
        string TutorialUrl { get; }
    }
}
