/*
 * Fetches a machine's trophy info from the trophies service and, when the result is not empty,
 * stores it and switches the purple promo on or off to match. The returned task yields true only
 * when info was stored.
 */
using System.Threading;
using System.Threading.Tasks;
using SF.Common;
using BRITEVEX.Trophies.Common.Model;
using BRITEVEX.Trophies.Common.Service;
using BRITEVEX.Trophies.Common.Storage;

namespace BRITEVEX.Trophies.Common.Command
{
    public class LoadTrophiesMachineInfoCommand: ILoadTrophiesMachineInfoCommand
    {
        private readonly ITrophiesService _service;
        private readonly ITrophiesMachineInfoStorage _machineInfoStorage;
        private readonly ITrophiesPromoStorage _promoStorage;

        public LoadTrophiesMachineInfoCommand(
            ITrophiesService service,
            ITrophiesMachineInfoStorage machineInfoStorage,
            ITrophiesPromoStorage promoStorage)
        {
            _service = service;
            _machineInfoStorage = machineInfoStorage;
            _promoStorage = promoStorage;
        }

        
        public Task<bool> Load(int machineId, CancellationToken token)
        {
            // Observable.FromAsync wraps the service call, and Then maps its result to the bool,
            // with the token passed to Then.
            return Observable.FromAsync(
                () => _service.GetMachineInfo(machineId))
                    .Then(model =>
                    {
                        if (!model.IsEmpty)
                        {
                            _machineInfoStorage.SetMachineInfo(machineId, model);

                            // The promo is read back from storage right after SetMachineInfo, so
                            // the store must come first. An Empty promo deactivates the promo; any
                            // other promo activates with that info.
                            if (_machineInfoStorage.MachineInfo.PurplePromoInfo.IsEmpty)
                            {
                                _promoStorage.DeactivatePromo();
                            }
                            else
                            {
                                _promoStorage.ActivatePromo(_machineInfoStorage.MachineInfo.PurplePromoInfo);
                            }

                            return true;
                        }

                        // An empty model leaves both the stored info and the promo state
                        // untouched.
                        return false;
                    },
                            token);
        }
    }
}
