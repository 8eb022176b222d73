/*
 * Refreshes a machine's trophy state from the service into state storage, then returns whatever
 * storage now holds for that machine.
 */
using System.Threading;
using System.Threading.Tasks;
using SF.Common;
using BRITEVEX.Trophies.Common.Model;
using BRITEVEX.Trophies.Common.Service;
using BRITEVEX.Trophies.Common.Storage;

namespace BRITEVEX.Trophies.Common.Command
{
    public class LoadTrophiesStateCommand : ILoadTrophiesStateCommand
    {
        private readonly ITrophiesService _service;
        private readonly ITrophiesStateStorage _stateStorage;

        public LoadTrophiesStateCommand(
            ITrophiesService service,
            ITrophiesStateStorage stateStorage)
        {
            _service = service;
            _stateStorage = stateStorage;
        }

        public async Task<TrophiesStateModel> Load(int machineId, CancellationToken token)
        {
            await Observable.FromAsync(
                () => _service.GetTrophiesState(machineId))
                    .Then(model => { _stateStorage.UpdateTrophiesStateModel(machineId, model); },
                        token);

            // The result is read from storage rather than taken straight from the service, so
            // callers get the stored model after the update.
            return _stateStorage.GetTrophiesStateModel(machineId);
        }
    }
}
