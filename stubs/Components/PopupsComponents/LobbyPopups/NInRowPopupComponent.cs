// Stand-in written from the program's callers: Components.PopupsComponents.LobbyPopups.NInRowPopupComponent is used here but not held by this program.

namespace Components.PopupsComponents.LobbyPopups
{
    public partial class NInRowPopupComponent
    {
    }
}
