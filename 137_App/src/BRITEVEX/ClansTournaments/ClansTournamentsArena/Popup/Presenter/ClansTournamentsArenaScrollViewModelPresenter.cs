/*
 * Turns the tournament's participants into the arena table's rows and completes with them
 * synchronously. OnInitialize sorts the participants by rank and builds one usual row each through
 * BuildRow. BuildRow pairs the participant with its clan info and a reward from BuildReward. The
 * sorted rows are then split: ranks up to PodiumPlaces are wrapped in a single podium entry, which
 * comes first, and all higher ranks follow as separate rows. The parent popup awaits this result
 * through ObserveWithResult.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using BRITEVEX.ClansTournaments.ClansTournamentsArena.Common.Interactor;
using BRITEVEX.ClansTournaments.ClansTournamentsArena.View.Scroll;
using BRITEVEX.ClansTournaments.Common;
using BRITEVEX.ClansTournaments.Common.Model;
using BRITEVEX.Viper;

namespace BRITEVEX.ClansTournaments.ClansTournamentsArena.Popup.Presenter
{
    /// <summary>
    /// Builds the rows of the active arena's table from the tournament's participants: the podium (ranks 1 to 3) first,
    /// then one row per other clan by rank; each row with its clan's name and logo and the reward of its rank.
    /// </summary>
    public class ClansTournamentsArenaScrollViewModelPresenter : PresenterBase<IClanTournamentsScrollViewData[]>
    {
        /// <summary>
        /// Ranks at or below this value go into the podium entry rather than into their own rows.
        /// </summary>
        private const int PodiumPlaces = 3;

        private readonly IClansTournamentsArenaDataInteractor _dataInteractor;
        private readonly ITournamentParticipantsClansInfoArenaInteractor _clansInfoInteractor;
        private readonly ITournamentsRewardsExternalInfoInteractor _rewardsInfoInteractor;
        private readonly IClansTournamentsCoinsValueFormatter _coinsValueFormatter;

        public ClansTournamentsArenaScrollViewModelPresenter(
            IClansTournamentsArenaDataInteractor dataInteractor,
            ITournamentParticipantsClansInfoArenaInteractor clansInfoInteractor,
            ITournamentsRewardsExternalInfoInteractor rewardsInfoInteractor,
            IClansTournamentsCoinsValueFormatter coinsValueFormatter)
        {
            _dataInteractor = dataInteractor;
            _clansInfoInteractor = clansInfoInteractor;
            _rewardsInfoInteractor = rewardsInfoInteractor;
            _coinsValueFormatter = coinsValueFormatter;
        }

        protected override Task OnInitialize()
        {
            // Sorting before the split keeps both the podium's winners and the remaining rows in
            // rank order.
            var rows = _dataInteractor.GetParticipantsModels()
                .OrderBy(participant => participant.Rank)
                .Select(BuildRow)
                .ToArray();

            var viewModels = new List<IClanTournamentsScrollViewData>();
            // For example, ranks 1, 2, 3, 4 and 7 give a podium of [1, 2, 3] followed by the rows
            // 4 and 7.
            var winners = rows.Where(row => row.Rank <= PodiumPlaces).ToArray();
            // With no participant at or below the podium ranks, no podium entry is added and the
            // list holds only usual rows.
            if (winners.Length > 0)
                viewModels.Add(new ClansTournamentsScrollPodiumViewData(winners));
            viewModels.AddRange(rows.Where(row => row.Rank > PodiumPlaces));

            // Completes before returning, so the awaiting parent receives the rows at once.
            Complete(viewModels.ToArray());
            return Task.CompletedTask;
        }

        protected override void OnDispose()
        {
        }

        private ClansTournamentsScrollUsualViewData BuildRow(ClansTournamentParticipantsModel participant)
        {
            // Clan name, logo and the IsOwn flag all come from this lookup by ClanId.
            var clanInfo = _clansInfoInteractor.GetClanInfo(participant.ClanId);
            return new ClansTournamentsScrollUsualViewData(
                participant.ClanId,
                participant.Rank,
                clanInfo.ClanName,
                clanInfo.ClanImageUrl,
                participant.Progress,
                clanInfo.IsOwn,
                BuildReward(participant.Rank));
        }

        private TournamentsClanRewardScrollViewData BuildReward(int rank)
        {
            var reward = _dataInteractor.GetRewardModel(rank);
            // Both a missing reward and the shared Empty instance map to the view's Empty reward.
            if (reward == null || ReferenceEquals(reward, ClansTournamentRewardModel.Empty))
                return TournamentsClanRewardScrollViewData.Empty;

            var tournamentId = _dataInteractor.GetTournamentId;
            // The bundle is looked up only when the reward names one. Without a bundle the row
            // shows no SKU images.
            var bundle = string.IsNullOrEmpty(reward.BundleId) ? null : _rewardsInfoInteractor.GetBundleModel(tournamentId, reward.BundleId);
            var skuImages = bundle == null
                ? System.Array.Empty<string>()
                : _rewardsInfoInteractor.GetSkuImages(bundle.FilteredSkuUnits.Select(unit => unit.SkuId).ToArray());

            return new TournamentsClanRewardScrollViewData(
                reward.HasCoinsReward ? _coinsValueFormatter.Format(reward.CoinsAmount) : string.Empty,
                _rewardsInfoInteractor.CustomPrizeUpperImageUrl(tournamentId, rank),
                _rewardsInfoInteractor.CustomPrizeBottomImageUrl(tournamentId, rank),
                skuImages);
        }
    }
}
