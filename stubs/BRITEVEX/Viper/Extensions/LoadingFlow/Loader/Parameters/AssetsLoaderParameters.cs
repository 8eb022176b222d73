// Stand-in for the framework's asset loader parameters (BRITEVEX.Viper.Extensions.LoadingFlow.Loader.Parameters): the
// static asset tags (remote asset bundles) and the dynamic asset keys a loading flow loads.
using System.Collections.Generic;

namespace BRITEVEX.Viper.Extensions.LoadingFlow.Loader.Parameters
{
    public class StaticAssetsLoaderParameters : ILoaderParameters
    {
        private readonly List<string> _tags = new List<string>();

        public IReadOnlyList<string> AssetTags => _tags;

        public bool IsEmpty => _tags.Count == 0;

        public StaticAssetsLoaderParameters WithAssetTag(string tag)
        {
            if (!string.IsNullOrEmpty(tag))
                _tags.Add(tag);
            return this;
        }
    }

    public class DynamicAssetsLoaderParameters : ILoaderParameters
    {
        private readonly List<string> _keys = new List<string>();

        public IReadOnlyList<string> AssetKeys => _keys;

        public bool IsEmpty => _keys.Count == 0;

        public DynamicAssetsLoaderParameters AddAssetKey(string key)
        {
            if (!string.IsNullOrEmpty(key))
                _keys.Add(key);
            return this;
        }
    }

    /// <summary>A load whose success a function of the caller's tells (LoadingFlowParameters.WithPredicatePreloader).</summary>
    public class PredicatePreloaderParameters : ILoaderParameters
    {
        public PredicatePreloaderParameters(System.Func<System.Threading.Tasks.Task<bool>> predicate)
        {
            Predicate = predicate;
        }

        public System.Func<System.Threading.Tasks.Task<bool>> Predicate { get; }

        public bool IsEmpty => Predicate == null;
    }
}
