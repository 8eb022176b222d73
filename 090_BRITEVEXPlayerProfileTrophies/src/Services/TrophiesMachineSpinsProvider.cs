/*
 * Fetches the trophy machine balance through the balance command and caches it in the injected
 * storage, so Amount can be read later without another request.
 */
using System.Threading.Tasks;
using BRITEVEX.PlayerProfile.Trophies.Commands;

namespace BRITEVEX.PlayerProfile.Trophies.Services
{
    public class TrophiesMachineSpinsProvider : ITrophiesMachineSpinsProvider
    {
        private readonly IGetTrophiesMachineBalance _getTrophiesMachineBalance;
        private readonly TrophiesMachineSpinsStorage _storage;

        public TrophiesMachineSpinsProvider(IGetTrophiesMachineBalance getTrophiesMachineBalance,
            TrophiesMachineSpinsStorage storage)
        {
            _getTrophiesMachineBalance = getTrophiesMachineBalance;
            _storage = storage;
        }
        
        public async Task<int> Update()
        {
            _storage.Spins = await _getTrophiesMachineBalance.Execute();
            
            return _storage.Spins;
        }

        /// <summary>
        /// Reads only the cached value; a new storage holds 0 until Update completes.
        /// </summary>
        public int Amount => _storage.Spins;
    }
}
