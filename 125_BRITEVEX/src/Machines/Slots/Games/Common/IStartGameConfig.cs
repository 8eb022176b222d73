/*
 * Start game configuration: feature configs by name or by id, a client config object by name, and
 * the array of feature triggers.
 */
using BRITEVEX.GameNRE.Model;
using BRITEVEX.Machines.Networking.Model;

namespace BRITEVEX.Machines.Slots.Games.Common
{
    public interface IStartGameConfig
    {
        [System.Obsolete("Use ConfigTriggers")]
        StartGameConfig[] GetFeatureConfigsByName(string configName);
        StartGameConfig GetFeatureConfigById(int configId);
        object GetClientConfigByName(string name);
        NreFeaturesTrigger[] ConfigTriggers { get; }
    }
}
