/*
 * Outcomes of a Gems offer, with None as the default zero value.
 */
namespace BRITEVEX.InGameStore.Model.GemsOffer
{
	public enum GemsOfferStatus
	{
		None,
		PlayerCanceledOffer,
		Successful,
		Failed
	}
}
