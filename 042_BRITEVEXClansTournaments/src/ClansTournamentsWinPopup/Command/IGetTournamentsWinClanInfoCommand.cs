/*
 * Declares a cancellable async command that resolves a TournamentParticipantClanInfoModel from a
 * clan id.
 */
using System.Threading;
using System.Threading.Tasks;
using BRITEVEX.ClansTournaments.Common.Model;
namespace BRITEVEX.ClansTournaments.ClansTournamentsWinPopup.Command
{
    public interface IGetTournamentsWinClanInfoCommand
    {
        Task<TournamentParticipantClanInfoModel> Execute(string clanId, CancellationToken stopToken);
    }
}
