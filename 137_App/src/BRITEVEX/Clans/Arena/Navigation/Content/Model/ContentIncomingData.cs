// What a page of the clan navigation is given (BRITEVEX.Clans.Arena.Navigation.Content.Model.ContentIncomingData, the
// base of 123's ClanLobbyIncomingData): the view context it shows on and the clan lobby's service it reads the clan from.
using BRITEVEX.Clans.Arena.Lobby.Service;
using SF.Common.UI;

namespace BRITEVEX.Clans.Arena.Navigation.Content.Model
{
    public class ContentIncomingData
    {
        public ContentIncomingData(IViewContext viewContext, IClanLobbyService clanLobbyService)
        {
            ViewContext = viewContext;
            ClanLobbyService = clanLobbyService;
        }

        public IViewContext ViewContext { get; }

        public IClanLobbyService ClanLobbyService { get; }
    }
}
