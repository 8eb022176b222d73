/*
 * Reads the current arena tournament's data for the arena screens. Every tournament-based member
 * looks up the info model in storage using the tournament id from the arena context, and it does
 * this on each call, so results follow storage at the moment of the call. The title and subtitle
 * getters read named assets from the same storage and fall back to an empty string, logging an
 * error. State combines the reward flag with the current UTC time to choose one of three states.
 */
using System.Linq;
using SF.Common.Time;
using BRITEVEX.ClansTournaments.ClansTournamentsArena.Context;
using BRITEVEX.ClansTournaments.ClansTournamentsWinPopup.Model;
using BRITEVEX.ClansTournaments.Common.Model;
using BRITEVEX.ClansTournaments.Common.Storage;
using Monosyne.Ext;
using XLog;

namespace BRITEVEX.ClansTournaments.ClansTournamentsArena.Common.Interactor
{
    public class ClansTournamentsArenaDataInteractor : IClansTournamentsArenaDataInteractor
    {
        private static readonly XLog.Logger Log = LogManager.Default.GetLogger(nameof(ClansTournamentsArenaDataInteractor));
        private readonly IClansTournamentStorage _storage;
        private readonly IDateTimeService _dateTimeService;
        private readonly IClansTournamentsArenaContext _arenaContext;

        public ClansTournamentsArenaDataInteractor(
            IClansTournamentStorage storage,
            IDateTimeService dateTimeService,
            IClansTournamentsArenaContext arenaContext)
        {
            _storage = storage;
            _dateTimeService = dateTimeService;
            _arenaContext = arenaContext;
        }

        /// <summary>
        /// Compares against the ClansTournamentInfoModel.Empty sentinel rather than null, so a
        /// missing tournament is expected to come back from storage as that sentinel.
        /// </summary>
        public bool HasTournament
            => GetInfoModel != ClansTournamentInfoModel.Empty;

        public long GetExpirationTime
            => GetInfoModel.ExpirationTimestampMs;

        public string GetTitleText()
        {
            var result = _storage.GetAsset("ArenaTitle");
            if (string.IsNullOrEmpty(result))
            {
                Log.Error($"No asset for titleText in storage. Returning string.Empty");
                return string.Empty;
            }

            return result;
        }

        public string GetSubTitleText()
        {
            var result = _storage.GetAsset("ArenaSubTitle");
            if (string.IsNullOrEmpty(result))
            {
                Log.Error($"No asset for subTitleText in storage. Returning string.Empty");
                return string.Empty;
            }

            return result;
        }

        /// <summary>
        /// A pending reward wins over time: a tournament whose expiry has passed still reports
        /// RewardReadyToCollect while the flag is set. Otherwise, with expiry at 1000 ms and now at
        /// 1000 ms, the &lt;= gives Ended, and at 999 ms it stays Active.
        /// </summary>
        public ClansTournamentState State
        {
            get
            {
                if (GetInfoModel.HasRewardToCollect)
                    return ClansTournamentState.RewardReadyToCollect;

                // Each reading of GetInfoModel calls storage again, so the flag check and the
                // expiry check each fetch the model separately.
                var utcNow = _dateTimeService.UtcNow().ToUnixTimeTotalMilliseconds();
                return GetInfoModel.ExpirationTimestampMs <= utcNow
                    ? ClansTournamentState.Ended
                    : ClansTournamentState.Active;
            }
        }

        public string GetTournamentId
            => _arenaContext.TournamentId;

        public ClansTournamentParticipantsModel[] GetParticipantsModels()
        {
            return GetInfoModel.TournamentParticipantsModels;
        }

        /// <summary>
        /// Returns the first reward whose Rank matches, so duplicate ranks resolve to the earliest
        /// entry; when no rank matches, callers get the Empty sentinel instead of null.
        /// </summary>
        public ClansTournamentRewardModel GetRewardModel(int rank)
        {
            return GetInfoModel.RewardModels
                       .FirstOrDefault(rew => rew.Rank == rank)
                   ?? ClansTournamentRewardModel.Empty;
        }

        /// <summary>
        /// Fetches the info model from storage directly and delegates to that model's own
        /// TryGetRewardForCollect, so both the result and the out value come from the model.
        /// </summary>
        public bool TryGetRewardForCollect(out ClansTournamentsWinModel winModel)
        {
            var clansTournamentInfoModel = _storage.GetTournamentInfoModel(_arenaContext.TournamentId);

            return clansTournamentInfoModel.TryGetRewardForCollect(out winModel);
        }

        private ClansTournamentInfoModel GetInfoModel => _storage.GetTournamentInfoModel(_arenaContext.TournamentId);
    }
}
