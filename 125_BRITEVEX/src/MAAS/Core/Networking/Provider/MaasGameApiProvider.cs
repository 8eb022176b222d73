/*
 * Returns the injected IMaasGameApi. GetApi's type parameter hides the interface name, so the cast
 * through object throws InvalidCastException when the requested type does not fit.
 */
using BRITEVEX.MAAS.Core.Migration;
using BRITEVEX.MAAS.Core.Networking.API;

namespace BRITEVEX.MAAS.Core.Networking.Provider
{
    public class MaasGameApiProvider : IGameApiProvider
    {
	    private readonly IMaasGameApi _gameApi;
        public MaasGameApiProvider(IMaasGameApi gameApi)
        {
	        _gameApi = gameApi;
        }

        public IMaasGameApi GetApi<IMaasGameApi>()
        {
            return (IMaasGameApi)(object)_gameApi;
        }
    }
}
