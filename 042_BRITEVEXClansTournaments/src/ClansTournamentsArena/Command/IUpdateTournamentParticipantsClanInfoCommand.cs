/*
 * Asynchronous command that updates participant clans' info, accepting cancellation and returning
 * a bool result.
 */
using System.Threading;
using System.Threading.Tasks;

namespace BRITEVEX.ClansTournaments.ClansTournamentsArena.Command
{
  public interface IUpdateTournamentParticipantsClanInfoCommand
  {
    Task<bool> Execute( CancellationToken stopToken);
  }
}
