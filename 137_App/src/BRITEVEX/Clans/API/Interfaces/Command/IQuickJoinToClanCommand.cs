// Stand-in written from the program's callers: BRITEVEX.Clans.API.Interfaces.Command.IQuickJoinToClanCommand is used here but not held by this program.

namespace BRITEVEX.Clans.API.Interfaces.Command
{
    public partial interface IQuickJoinToClanCommand
    {
        global::System.Threading.Tasks.Task Execute(global::SF.Common.Controllers.Infra.IControllerBase controller);
    }
}
