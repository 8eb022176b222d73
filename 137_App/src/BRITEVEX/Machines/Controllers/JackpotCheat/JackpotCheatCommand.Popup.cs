// Written from the program's callers: the part of BRITEVEX.Machines.Controllers.JackpotCheat.JackpotCheatCommand its Execute calls and
// the program does not hold: the cheat popup, made by the UI factory and shown on the controller's view context until it closes.
using System.Threading.Tasks;
using Core;
using SF.Common.Controllers.Infra;
using BRITEVEX.AutofacExtensions.Controllers;

namespace BRITEVEX.Machines.Controllers.JackpotCheat
{
    public partial class JackpotCheatCommand
    {
        private Task<OperationResult<JackpotCheatPopupResult>> CreateAndShowPopup(UIControllerBase controller)
        {
            return controller.CreateAndShowPopup(() => _uiFactory.CreateAndInitialize<JackpotCheatPopup>(), controller.ViewContext);
        }
    }
}
