// Stand-in written from the program's callers: BRITEVEX.InGameNotifications.API.Contracts.Repository.PopupIconInfo is used here but not held by this program.

namespace BRITEVEX.InGameNotifications.API.Contracts.Repository
{
    public partial class PopupIconInfo
    {
    }
}
