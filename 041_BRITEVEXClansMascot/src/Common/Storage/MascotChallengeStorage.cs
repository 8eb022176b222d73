/*
 * Keeps each clan's challenge model in memory and returns ChallengeFullModel.GetEmpty() for clans
 * with none stored. Every non-null store replaces the clan's entry and then raises ModelUpdated
 * with the clan id.
 */
using BRITEVEX.ClansChallenges.API.Public.Model;
using System;
using System.Collections.Generic;
using XLog;

namespace BRITEVEX.ClansMascot.Common.Storage
{
    class MascotChallengeStorage : IMascotChallengeStorage, IMascotChallengeStorageMutable
    {
        private static readonly Logger Log = LogManager.Default.GetLogger("MascotChallengeStorage");

        public string CacheToken { get; set; }

        public ChallengeFullModel GetMascotChallengeModel(string clanId)
        {
            return _challengeModelList.TryGetValue(clanId, out var model) ? model : ChallengeFullModel.GetEmpty();
        }

        public void UpdateMascotChallengeModel(ChallengeFullModel challengeModel, string clanId)
        {
            // A null model is rejected before the write, so the event fires only when a model was
            // actually stored.
            if (challengeModel == null)
            {
                Log.Error($"challengeModel == null. can't update mascot challenge model");
                return;
            }
            _challengeModelList[clanId] = challengeModel;
            ModelUpdated.Invoke(clanId);
        }

        public event Action<string> ModelUpdated = _ => { };

        /// <summary>
        /// Keyed by clan id; a later store for the same clan replaces the earlier model.
        /// </summary>
        private readonly Dictionary<string, ChallengeFullModel> _challengeModelList = new Dictionary<string, ChallengeFullModel>();
    }
}
