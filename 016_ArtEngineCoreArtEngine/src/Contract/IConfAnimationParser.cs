/*
 * Turns a config object into named executors and a series list; AddConfExec registers
 * executor-building delegates, and Init supplies the animation manager.
 */
using System.Collections.Generic;

namespace ArtEngine.Core.ArtEngine.Contract
{
    public interface IConfAnimationParser
    {
        Dictionary<string, IFeatureExecutor> CreatExecutes(object json);
        string[] CreateSeriesExecutesList(object json);
        void AddConfExec(Dictionary<string, System.Func<object, List<IFeatureExecutor>, IFeatureExecutor>> data);
        void Init(IAnimationManager animationManager);
    }
}
