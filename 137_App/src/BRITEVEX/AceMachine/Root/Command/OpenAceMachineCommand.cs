// The program's own ace machine code (125/AceMachine), written from its callers and its contracts in 125/AceMachine (after the trophy machine's, in 125/TrophyMachine).
using System.Threading.Tasks;
using SF.Common.Model;
using SF.Common.Time;
using BRITEVEX.AceMachine.API.Context;
using BRITEVEX.AceMachine.Bootstrap;
using BRITEVEX.Viper;
using XLog;

namespace BRITEVEX.AceMachine.Root.Command
{
    /// <summary>
    /// Opens the ace machine. With a live view context, it builds a new feature, stores it as the
    /// current one and returns the task that ends with that feature. Without one, it logs an error
    /// and returns a completed task.
    /// </summary>
    internal class OpenAceMachineCommand : IOpenAceMachineCommand
    {
        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(OpenAceMachineCommand));

        private readonly IAceMachineBuilder _featureBuilder;
        private readonly Storage.IAceMachineFeatureStorage _featureStorage;
        
        public OpenAceMachineCommand(IAceMachineBuilder featureBuilder,
                                        Storage.IAceMachineFeatureStorage featureStorage)
        {
            _featureBuilder = featureBuilder;
            _featureStorage = featureStorage;
        }

        public Task Execute(IAceMachineContext context)
        {
            if (context.ViewContext == null || !context.ViewContext.IsAlive)
            {
                Log.Error("ViewContext is null or disposed");
                return Task.CompletedTask;
            }
            
            // A previous feature that is still running is disposed first, so only the new one
            // stays active.
            if (_featureStorage.Feature != null && !_featureStorage.Feature.Completed)
            {
                _featureStorage.Feature.Dispose();
            }

            var feature = _featureBuilder.Build(context);
            // The feature is stored before its task is returned, so the next open can find it and
            // dispose it if it is still running.
            _featureStorage.Feature = feature;

            return feature.Observe();
        }
    }
}
