/*
 * Opens the trophy machine feature. It checks the incoming view context, disposes an earlier
 * feature that is still running, builds a new one and stores it in shared storage so the next call
 * can find it, and then returns a task that follows the new feature.
 */
using System.Threading.Tasks;
using SF.Common.Model;
using SF.Common.Time;
using BRITEVEX.FeatureMachineCommon.Api;
using BRITEVEX.TrophyMachine.Bootstrap;
using BRITEVEX.Viper;
using XLog;

namespace BRITEVEX.TrophyMachine.Root.Command
{
    internal class OpenTrophyMachineCommand : IOpenTrophyMachineCommand
    {
        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(OpenTrophyMachineCommand));

        private readonly ITrophyMachineBuilder _featureBuilder;
        private readonly Storage.ITrophyMachineFeatureStorage _featureStorage;
        
        public OpenTrophyMachineCommand(ITrophyMachineBuilder featureBuilder,
                                        Storage.ITrophyMachineFeatureStorage featureStorage)
        {
            _featureBuilder = featureBuilder;
            _featureStorage = featureStorage;
        }

        public Task Execute(IMachineViewContext context)
        {
            // A missing or dead view context only logs an error and returns a finished task, so
            // nothing is built or replaced.
            if (context.ViewContext == null || !context.ViewContext.IsAlive)
            {
                Log.Error("ViewContext is null or disposed");
                return Task.CompletedTask;
            }
            
            // Only one feature is kept running: an unfinished earlier one is disposed before its
            // storage slot is overwritten.
            if (_featureStorage.Feature != null && !_featureStorage.Feature.Completed)
            {
                _featureStorage.Feature.Dispose();
            }

            var feature = _featureBuilder.Build(context);
            _featureStorage.Feature = feature;

            return feature.Observe();
        }
    }
}
