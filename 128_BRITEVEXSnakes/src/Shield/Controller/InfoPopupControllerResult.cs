/*
 * Outcome of the shield info popup controller, either error or completed.
 */
namespace BRITEVEX.Snakes.Shield.Controller
{
	public enum InfoPopupControllerResult
	{
		Error,
		Completed
	}
}
