/*
 * Caches one trophies state model per machine id. A lookup for an id that was never updated
 * returns TrophiesStateModel.Empty instead of throwing.
 */
using BRITEVEX.Trophies.Common.Model;
using System.Collections.Generic;

namespace BRITEVEX.Trophies.Common.Storage
{
    public class TrophiesStateStorage : ITrophiesStateStorage
    {
        private readonly Dictionary<int, TrophiesStateModel> _configModels = new Dictionary<int, TrophiesStateModel>();

        public TrophiesStateModel GetTrophiesStateModel(int machineId)
        {
            return _configModels.ContainsKey(machineId)
                ? _configModels[machineId]
                : TrophiesStateModel.Empty;
        }

        public void UpdateTrophiesStateModel(int machineId, TrophiesStateModel model)
        {
            // Indexer assignment adds a new id or overwrites an old one, so repeated updates for
            // one machine never throw.
            _configModels[machineId] = model;
        }
    }
}
