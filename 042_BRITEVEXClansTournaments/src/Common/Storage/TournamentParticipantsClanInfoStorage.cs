/*
 * Holds the clan display details for the current tournament's participants. The details are set as
 * a whole array and queried either by own clan or by clan id. Each lookup scans the array for the
 * first match, and when nothing matches it logs and returns the shared Empty model instead of
 * null. ClearData restores the initial empty state.
 */
using System.Linq;
using BRITEVEX.ClansTournaments.Common.Model;
using XLog;

namespace BRITEVEX.ClansTournaments.Common.Storage
{
    public class TournamentParticipantsClanInfoStorage : ITournamentParticipantsClanInfoStorageMutable, ITournamentParticipantsClanInfoStorage
    {
        private static readonly Logger Log = LogManager.Default.GetLogger("TournamentParticipantsClanInfoStorage");

        private TournamentParticipantClanInfoModel[] _participantsClans;

        public TournamentParticipantsClanInfoStorage()
        {
            _participantsClans = new TournamentParticipantClanInfoModel[0];
        }

        public TournamentParticipantClanInfoModel[] GetParticipantsClanModels => _participantsClans;

        /// <summary>
        /// Replaces the whole array and keeps the caller's reference.
        /// </summary>
        public void SetParticipantsClanModels(TournamentParticipantClanInfoModel[] clanInfoModels)
        {
            _participantsClans = clanInfoModels;
        }

        public void ClearData()
        {
            _participantsClans = new TournamentParticipantClanInfoModel[0];
        }

        /// <summary>
        /// Yields Empty's empty image URL when no entry is marked as own.
        /// </summary>
        public string GetClanImageUrl => GetOwnClanInfo().ClanImageUrl;

        public TournamentParticipantClanInfoModel GetOwnClanInfo()
        {
            // If several entries are marked as own, the first one in array order wins.
            TournamentParticipantClanInfoModel clanInfoModel = _participantsClans.FirstOrDefault(model => model.IsOwn);
            if (clanInfoModel == null)
            {
                Log.Error("Return empty model, because clanInfoModel is null");
                return TournamentParticipantClanInfoModel.Empty;
            }

            return clanInfoModel;
        }

        public TournamentParticipantClanInfoModel GetClanInfo(string clanId)
        {
            // The id is compared with string equality, and the first matching entry is used.
            TournamentParticipantClanInfoModel clanInfoModel = _participantsClans.FirstOrDefault(model => model.ClanId == clanId);
            if (clanInfoModel == null)
            {
                Log.Error("Return empty model, because clanInfoModel is null");
                return TournamentParticipantClanInfoModel.Empty;
            }

            return clanInfoModel;
        }
    }
}
