/*
 * Holds the skin id shared by the skin builder, the asset request and the feature context.
 */
namespace BRITEVEX.PaymentPageFacelift.FeatureInfo
{
	public class PaymentPageFeatureInfoConstants
	{
		public const string SkinId = "paymentPage";
	}
}
