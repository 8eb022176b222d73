/*
 * Returns the single wrapped game API cast to the requested type. The cast throws if the object
 * doesn't implement that type.
 */
using BRITEVEX.MAAS.Core.Migration;
using BRITEVEX.Machines.Networking.API;

namespace BRITEVEX.Machines {
  public class NreGameApiProvider : IGameApiProvider {
    private readonly IGameApi _gameApi;

    public NreGameApiProvider(IGameApi gameApi) {
      _gameApi = gameApi;
    }

    public TGameApi GetApi<TGameApi>() {
      return (TGameApi) _gameApi;
    }
  }
}
