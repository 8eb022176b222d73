// Stand-in for the framework's in-app message user actions (BRITEVEX.Shared.UserMessages.IUserAction): what a tap on
// an in-app message does when the action can handle the message.
using System.Threading.Tasks;
using BRITEVEX.InApp.API.Model;
using SF.Common.Controllers.Infra;

namespace BRITEVEX.Shared.UserMessages
{
    public interface IUserAction
    {
        bool CanExecute(UserMessageModel message);
        Task<ActionResult> Execute(IControllerBase controller, UserMessageModel message, ActionSource source);
    }
}
