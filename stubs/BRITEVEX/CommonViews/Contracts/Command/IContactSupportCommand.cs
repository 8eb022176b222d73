// Stand-in written from the program's callers: BRITEVEX.CommonViews.Contracts.Command.IContactSupportCommand is used here but not held by this program.

namespace BRITEVEX.CommonViews.Contracts.Command
{
    public partial interface IContactSupportCommand
    {
        global::System.Threading.Tasks.Task Execute(dynamic viewContext, dynamic token);
        global::System.Threading.Tasks.Task Execute(dynamic viewContext, dynamic token, dynamic popupText);
    }
}
