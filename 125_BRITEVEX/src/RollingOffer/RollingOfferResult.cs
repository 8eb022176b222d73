/*
 * Rolling offer outcomes. Unknown is -1, so the enum's zero default is Close.
 */
namespace BRITEVEX.RollingOffer
{
	public enum RollingOfferResult
	{
		Unknown = -1,
		Close = 0,
		BuyFailed = 1,
		BuySuccess = 2
	}
}
