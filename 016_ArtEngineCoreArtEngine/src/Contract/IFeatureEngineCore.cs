/*
 * Declares an engine that runs an action with a data message and skips work by a trigger key.
 */
using System;

namespace ArtEngine.Core.ArtEngine.Contract
{
    public interface IFeatureEngineCore
    {
        void Run(IDataMessage message, System.Action action);

        void Skip(string triggerKey);
    }
}
