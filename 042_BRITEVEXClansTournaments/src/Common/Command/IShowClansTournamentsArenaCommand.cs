/*
 * Declares an async command that takes a clan id, a tournament id and a view context id and
 * returns no result value.
 */
using System.Threading.Tasks;
namespace BRITEVEX.ClansTournaments.Common.Command
{
    public interface IShowClansTournamentsArenaCommand
    {
        Task Execute(string clanId,
                        string tournamentId,
                        string viewContextId);
    }
}
