/*
 * Contract for storing and reading one TrophiesStateModel per machine id.
 */
using BRITEVEX.Trophies.Common.Model;

namespace BRITEVEX.Trophies.Common.Storage
{
    public interface ITrophiesStateStorage
    {
        TrophiesStateModel GetTrophiesStateModel(int machineId);

        void UpdateTrophiesStateModel(int machineId, TrophiesStateModel model);
    }
}
