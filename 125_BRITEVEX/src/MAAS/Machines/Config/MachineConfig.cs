/*
 * Reads the GameField section from the machineConfig.json entry of the raw config bundle;
 * GameField holds a single string-to-int map, ReelsPositionsMapping.
 */
using System.Collections.Generic;
using ArtEngine.Base.ArtEngine.Loader;
using Newtonsoft.Json.Linq;
using SF.Common.Logging;


namespace BRITEVEX.MAAS.Machines.Config
{
    public class MachineConfig
    {
        private const string ConfigKey = "machineConfig.json";
        private static readonly XLog.Logger Log = XLog.LogManager.Default.GetLogger<MachineConfig>();

        public readonly GameField GameField;

        public MachineConfig(RawConfigData configData)
        {
            if (configData.RawConfigs.TryGetValue(ConfigKey, out JObject jObject))
            {
                // SelectToken looks only for a top-level GameField property. If the whole entry is
                // missing, GameField stays null after the error log.
                GameField = jObject.SelectToken("GameField").ToObject<GameField>();
            }
            else
            {
                Log.Error("Machine config has not been loaded");
            }
        }
    }

    public class GameField
    {
        public Dictionary<string, int> ReelsPositionsMapping;
    }
}
