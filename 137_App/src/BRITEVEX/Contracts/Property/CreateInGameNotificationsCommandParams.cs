// Stand-in written from the program's callers: BRITEVEX.Contracts.Property.CreateInGameNotificationsCommandParams is used here but not held by this program.

namespace BRITEVEX.Contracts.Property
{
    public partial class CreateInGameNotificationsCommandParams
    {
        public CreateInGameNotificationsCommandParams() { }
        public CreateInGameNotificationsCommandParams(global::SF.Common.View.ViewContext viewContext, dynamic canvas, bool arg2, string arg3) { }
    }
}
