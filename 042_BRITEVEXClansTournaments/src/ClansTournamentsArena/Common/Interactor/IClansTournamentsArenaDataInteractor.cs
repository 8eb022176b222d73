/*
 * Read access to the current tournament for the arena: title and subtitle texts, presence, state,
 * id and expiration time. It also gives participant models and the reward model for a rank, plus a
 * try-pattern getter that outputs a win model for a reward to collect.
 */
using BRITEVEX.ClansTournaments.ClansTournamentsWinPopup.Model;
using BRITEVEX.ClansTournaments.Common.Model;

namespace BRITEVEX.ClansTournaments.ClansTournamentsArena.Common.Interactor
{
  public interface IClansTournamentsArenaDataInteractor
  {
    string GetTitleText();

    string GetSubTitleText();

    bool HasTournament { get; }

    long GetExpirationTime { get; }

    ClansTournamentState State { get; }

    string GetTournamentId { get; }

    ClansTournamentParticipantsModel[] GetParticipantsModels();

    ClansTournamentRewardModel GetRewardModel( int rank );

    bool TryGetRewardForCollect( out ClansTournamentsWinModel winModel );
  }
}
