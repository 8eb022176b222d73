/*
 * Builds the open-machines popup through the shared scene factory base, creating a
 * LevelMapOpenMachinesPopup and returning it as ILevelMapOpenMachinesPopup.
 */
using System.Threading;
using System.Threading.Tasks;
using SF.Common.View;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.LevelMap.Factory;
using BRITEVEX.LevelMap.OpenMachines.View;

namespace BRITEVEX.LevelMap.OpenMachines.SceneFactory
{
    public class LevelMapOpenMachinesScenesFactory : LevelMapScenesFactoryBase, ILevelMapOpenMachinesScenesFactory
    {
        public LevelMapOpenMachinesScenesFactory(IUIFactory uiFactory, ICommandFactory commandFactory)
            :
                base(uiFactory, commandFactory)
        {
        }

        public Task<ILevelMapOpenMachinesPopup> CreateOpenMachinesPopup(CancellationToken token)
        {
            // Uses the same key, level_map_new_feature, as the new-feature factory; only the
            // interface and concrete view types differ.
            return CreateGeneric<ILevelMapOpenMachinesPopup, LevelMapOpenMachinesPopup>("level_map_new_feature", token);
        }
    }
}
