/*
 * Creates the open machines popup asynchronously, given a cancellation token.
 */
using System.Threading;
using System.Threading.Tasks;
using BRITEVEX.LevelMap.OpenMachines.View;

namespace BRITEVEX.LevelMap.OpenMachines.SceneFactory
{
    public interface ILevelMapOpenMachinesScenesFactory
    {
        Task<ILevelMapOpenMachinesPopup> CreateOpenMachinesPopup(CancellationToken token);
    }
}
