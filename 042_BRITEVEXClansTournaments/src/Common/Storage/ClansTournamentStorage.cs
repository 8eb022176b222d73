/*
 * Keeps the current tournament info models keyed by tournament id, plus a map from asset names to
 * asset URIs, and answers lookups against both. A lookup that misses returns one of the Empty
 * sentinel models or an empty string, never null. SetState swaps the whole tournament map in one
 * step. UpdateAssets instead merges entries into the asset map, so assets set earlier stay unless
 * a new entry with the same key overwrites them.
 */
using System.Collections.Generic;
using System.Linq;
using SF.Common.Utils;
using BRITEVEX.ClansTournaments.Common.Model;
using XLog;

namespace BRITEVEX.ClansTournaments.Common.Storage
{
    public class ClansTournamentStorage : IClansTournamentStorage, IClansTournamentStorageStateMutable, IClansTournamentStorageAssetsMutable
    {
        private static readonly Logger Log = LogManager.Default.GetLogger("TournamentParticipantsClanInfoStorage");
        private readonly Dictionary<string, string> _assetsModel = new Dictionary<string, string>();
        /// <summary>
        /// Not readonly because SetState replaces the reference. The dictionary passed in is stored
        /// as is, so later changes the caller makes to it show up here.
        /// </summary>
        private Dictionary<string, ClansTournamentInfoModel> _infoModels = new Dictionary<string, ClansTournamentInfoModel>();

        public bool HasTournament(string tournamentId)
        {
            return _infoModels.ContainsKey(tournamentId);
        }

        public ClansTournamentInfoModel GetTournamentInfoModel(string tournamentId)
        {
            if (!_infoModels.TryGetValue(tournamentId, out var infoModel))
            {
                return ClansTournamentInfoModel.Empty;
            }

            return infoModel;
        }

        /// <summary>
        /// Looks up the tournament, then scans its participants list for the entry whose ClanId
        /// equals ownClanId. If the tournament is unknown or the clan is not listed, it logs an
        /// error and returns the Empty participants model. If several entries share the clan id,
        /// the first one is returned.
        /// </summary>
        public ClansTournamentParticipantsModel GetParticipantsModel(string ownClanId, string tournamentId)
        {
            ClansTournamentInfoModel tournamentInfoModel = GetTournamentInfoModel(tournamentId);
            // A missing id already arrives here as Empty, so null can appear only if a null value
            // was stored in the map.
            if (tournamentInfoModel == null || tournamentInfoModel == ClansTournamentInfoModel.Empty)
            {
                Log.Error("Return empty model, because tournamentInfoModel is null or empty");
                return ClansTournamentParticipantsModel.Empty;
            }

            var clansTournamentParticipantsModel =
                tournamentInfoModel.TournamentParticipantsModels.FirstOrDefault(model => model.ClanId == ownClanId);
            if (clansTournamentParticipantsModel == null)
            {
                Log.Error("Return empty model, because clansTournamentParticipantsModel is null");
                return ClansTournamentParticipantsModel.Empty;
            }

            return clansTournamentParticipantsModel;
        }

        public string GetAsset(string assetName)
        {
            if (!_assetsModel.TryGetValue(assetName, out var assetUri))
            {
                return string.Empty;
            }

            return assetUri;
        }

        public void SetState(Dictionary<string, ClansTournamentInfoModel> infoModels)
        {
            if (infoModels == null)
            {
                Log.Error("infoModels == null. Saving empty list");
                _infoModels = new Dictionary<string, ClansTournamentInfoModel>();
                return;
            }

            _infoModels = infoModels;
        }

        /// <summary>
        /// Indexer assignment overwrites existing keys without throwing. Keys that are absent from
        /// assets keep their old values.
        /// </summary>
        public void UpdateAssets(Dictionary<string, string> assets)
        {
            assets.Each(updatedAsset => _assetsModel[updatedAsset.Key] = updatedAsset.Value);
        }
    }
}
