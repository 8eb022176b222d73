/*
 * Command that shows the maintenance popup, run asynchronously with a supplied ControllerBase.
 */
using System.Threading.Tasks;
using SF.Common.Controllers.Infra;

namespace BRITEVEX.PlayerProfile.Command
{
	public interface IShowMaintenancePopupCommand
	{
		Task Execute(ControllerBase controller);
	}
}
