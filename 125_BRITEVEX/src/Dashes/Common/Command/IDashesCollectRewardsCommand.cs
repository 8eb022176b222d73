/*
 * Runs a collect under a parent controller and returns a DashesPopupResult; the optional callback
 * is a Func<Task>, so it can be awaited.
 */
using System.Threading.Tasks;
using SF.Common.Controllers.Infra;

namespace BRITEVEX.Dashes.Common.Command
{
	public interface IDashesCollectRewardsCommand
	{
		Task<DashesPopupResult> Execute(IControllerBase parent, DashesCollectParameters parameters, System.Func<Task> callback = null);
	}
}
