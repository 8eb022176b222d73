/*
 * Loads precog configuration asynchronously with cancellation, then exposes its state, default
 * config, configs and asset configs.
 */
using System.Threading;
using System.Threading.Tasks;

namespace BRITEVEX.Machines.Slots.Games.Common.PrecogAnimations.Configuration {
    public interface IPrecogConfiguration {
        PrecogConfigurationState PrecogConfigurationState { get; }
        PrecogConfig DefaultConfig { get; }
        PrecogConfig[] Configs { get; }
        PrecogAssetConfig[] AssetConfigs { get; }

        Task InitializeConfiguration(CancellationToken token);
    }
}
