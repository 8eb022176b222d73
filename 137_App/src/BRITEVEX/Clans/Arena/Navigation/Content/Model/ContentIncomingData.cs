// Stand-in written from the program's callers: BRITEVEX.Clans.Arena.Navigation.Content.Model.ContentIncomingData is used here but not held by this program.

namespace BRITEVEX.Clans.Arena.Navigation.Content.Model
{
    public partial class ContentIncomingData
    {
        public ContentIncomingData() { }
        public virtual global::BRITEVEX.Clans.Arena.Lobby.Service.IClanLobbyService ClanLobbyService { get; set; }
        public ContentIncomingData(global::SF.Common.UI.IViewContext viewContext, global::BRITEVEX.Clans.Arena.Lobby.Service.IClanLobbyService clanLobbyService) { }
    }
}
