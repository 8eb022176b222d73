/*
 * Popup that shows a Gems offer for a given cost and completes with a bool.
 */
namespace BRITEVEX.InGameStore.View {
	using System.Threading.Tasks;

	public interface IGemsOfferPopup
	{
		Task<bool> ShowGemsOffer(double optionCost);
	}
}
