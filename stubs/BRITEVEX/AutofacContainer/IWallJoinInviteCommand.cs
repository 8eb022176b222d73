// Stand-in written from the program's callers: BRITEVEX.AutofacContainer.IWallJoinInviteCommand is used here but not held by this program.

namespace BRITEVEX.AutofacContainer
{
    public partial interface IWallJoinInviteCommand
    {
        global::System.Threading.Tasks.Task Execute(global::SF.Common.Controllers.Infra.ControllerBase arg0);
    }
}
