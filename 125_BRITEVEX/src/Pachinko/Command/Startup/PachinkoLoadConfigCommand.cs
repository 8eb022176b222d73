/*
 * Loads the board layout config for a board type: "pachinko-classic" reads a JSON file bundled as
 * an asset, while any other type downloads its board.json from a per-type web path.
 */
using System.Threading.Tasks;
using DynamicConfig;
using BRITEVEX.Pachinko.DataStorage;
using BRITEVEX.Pachinko.Model.Config;

namespace BRITEVEX.Pachinko.Command.Startup
{
    public class PachinkoLoadConfigCommand
    {
        private readonly PachinkoJsonConfigLoader _configLoader;
        private readonly IDynamicConfig _dynamicConfig;

        public PachinkoLoadConfigCommand(PachinkoJsonConfigLoader configLoader,
                                         IDynamicConfig dynamicConfig)
        {
            _configLoader = configLoader;
            _dynamicConfig = dynamicConfig;
        }

        public Task<PachinkoBoardConfigDto> Execute(string boardType)
        {
            string cachePart, cacheVersion;
            if (boardType == "pachinko-classic")
            {
                return _configLoader.LoadFromAsset<PachinkoBoardConfigDto>(
                    "Pachinko/Board/json/board.json");
            }

            // When the dynamic config has "pachinko:path_cache", its value is appended as a cache
            // query: for type "b2" and value "5" the path is "/board_b2/board.json?cache=5", and
            // without the key it is "/board_b2/board.json".
            cachePart = _dynamicConfig.TryGet<string>("pachinko:path_cache", out cacheVersion)
                ? $"?cache={cacheVersion}"
                : string.Empty;
            return _configLoader.LoadFromWeb<PachinkoBoardConfigDto>(
                $"/board_{boardType}/board.json{cachePart}");
        }
    }
}
