/*
 * Declares the read-only data a win view uses: the clans group id, rank, a double coins amount
 * with a HasCoinsReward flag, custom and default reward image URLs, the reward id and the clan
 * info model.
 */
using BRITEVEX.ClansTournaments.Common.Model;
namespace BRITEVEX.ClansTournaments.ClansTournamentsWinPopup.Model
{
    public interface IClansTournamentsWinViewModel
    {
        string ClansGroupId { get; }

        int Rank { get; }

        double CoinsAmount { get; }

        string RewardCustomImageUrl { get; }

        string RewardDefaultImageUrl { get; }

        string RewardId { get; }

        TournamentParticipantClanInfoModel ClanInfoModel { get; }

        bool HasCoinsReward { get; }
    }
}
