/*
 * Declares a lobby model holder that is tied to a clan id through WithClanId, refreshes the model
 * asynchronously, and raises ClanLobbyModelChanged.
 */
using System;
using System.Threading.Tasks;
using BRITEVEX.Clans.Arena.Lobby.ViewModel;

namespace BRITEVEX.Clans.Arena.Lobby.Service
{
    public interface IClanLobbyService
    {
        event Action ClanLobbyModelChanged;

        void WithClanId(string clanId);
        
        ClanLobbyModel ClanLobbyModel { get; }

        Task RefreshClanLobbyModel();
    }
}
