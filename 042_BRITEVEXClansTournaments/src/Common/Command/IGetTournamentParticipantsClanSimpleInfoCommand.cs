/*
 * Declares a cancellable async command that takes an array of clan ids and completes with an array
 * of ClanSimpleInfoDto.
 */
using System.Threading;
using System.Threading.Tasks;
using BRITEVEX.ClansTournaments.Contracts;
namespace BRITEVEX.ClansTournaments.Common.Command
{
    public interface IGetTournamentParticipantsClanSimpleInfoCommand
    {
        Task<ClanSimpleInfoDto[]> Execute(string[] clanIds,
                                            CancellationToken stopToken);
    }
}
