/*
 * Abstract factory for the engine's services: the crash sender, math, messenger, resource and
 * animation managers, and the config parser. It also supplies two maps from a key to a delegate
 * that builds an executor from an object and a list of executors.
 */
using System.Collections.Generic;

namespace ArtEngine.Core.ArtEngine.Contract
{
    public interface IArtEngineAbstractFactory
    {
        IArtEngineCrashSender CreateCrashSender();
        IArtEngineMath CreateMath();

        IMessengerManager CreateMessengerManager();

        IResourceManager CreateResourceManager();

        IAnimationManager CreateAnimationManager();

        Dictionary<string, System.Func<object, List<IFeatureExecutor>, IFeatureExecutor>> CreateBaseExecutorCollection();
        Dictionary<string, System.Func<object, List<IFeatureExecutor>, IFeatureExecutor>> CreateMachineExecutorCollection();

        IConfAnimationParser CreateConfAnimationParser();
    }
}
