/*
 * Holds the shield cost as a double that can be read and written.
 */
namespace BRITEVEX.Snakes.Shield.Helper
{
	public interface IShieldStorage
	{
		double ShieldCost { get; set; }
	}
}
