/*
 * Declares a builder with two methods that turn DTOs into win models. BuildMessageModel also takes
 * a TaskCompletionSource<bool> handle and a message id. BuildModel takes a tournament id and a
 * clans group id.
 */
using System.Threading.Tasks;
using BRITEVEX.ClansTournaments.ClansTournamentsWinPopup.Dto;
namespace BRITEVEX.ClansTournaments.ClansTournamentsWinPopup.Model
{
    public interface IClansTournamentsWinModelBuilder
    {
        ClansTournamentsWinMessageModel BuildMessageModel(ClansTournamentsWinMessageDto dto,
                                                          TaskCompletionSource<bool> handleSource,
                                                          string messageId);
        ClansTournamentsWinModel BuildModel(ClansTournamentsWinDto dto,
                                            string tournamentId,
                                            string clansGroupId);
    }
}
