/*
 * The six display states a purchase button can take.
 */
namespace BRITEVEX.InGameStore.Model
{
	public enum ButtonStateEnum
	{
		Active,
		Inactive,
		Disabled,
		Hide,
		Bought,
		NotAvailable
	}
}
