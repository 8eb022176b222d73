/*
 * Command that opens the player profile's inner circle benefits, run asynchronously with a parent
 * controller.
 */
using System.Threading.Tasks;
using SF.Common.Controllers.Infra;

namespace BRITEVEX.PlayerProfile.InnerCircleBenefits.Command
{
	public interface IOpenPlayerProfileInnerCircleBenefitsCommand
	{
		Task Execute(IControllerBase parentController);
	}
}
