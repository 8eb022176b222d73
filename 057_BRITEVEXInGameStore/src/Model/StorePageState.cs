/*
 * Store page lifecycle states; Open and Closed alias Active (0) and Inactive (2), so they compare
 * equal to those values.
 */
namespace BRITEVEX.InGameStore.Model
{
	public enum StorePageState
	{
		Active,
		Closing,
		Inactive,
		Opening,
		Open = Active,
		Closed = Inactive
	}
}
