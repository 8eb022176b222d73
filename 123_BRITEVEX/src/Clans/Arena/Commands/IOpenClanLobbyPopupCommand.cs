/*
 * Declares a command that opens the clan lobby popup for a clan id and viewer role, noting where
 * it was opened from.
 */
using System.Threading.Tasks;
using Core;
using SF.Common.Controllers.Infra;
using BRITEVEX.Clans.API.Model;
using BRITEVEX.Clans.Arena.Controller;
using BRITEVEX.Clans.Arena.Lobby.Model;
using BRITEVEX.Clans.Arena.Navigation;

namespace BRITEVEX.Clans.Arena.Commands
{
    public interface IOpenClanLobbyPopupCommand
    {
        /// <summary>
        /// The result wraps a ClanControllerResult, and beginLobbyContent is MyClan when omitted.
        /// </summary>
        Task<OperationResult<ClanControllerResult>> Execute(ControllerBase controller, string clanId, ClanUserRole clanUserRole, ClanLobbyOpeningSource lobbyOpeningSource, ClanNavigationType beginLobbyContent = ClanNavigationType.MyClan);
    }
}
