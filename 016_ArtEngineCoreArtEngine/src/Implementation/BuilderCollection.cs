/*
 * Holds a list of engine builders; GetBulder takes a builder key and returns null for every key.
 */
using System.Collections.Generic;
using ArtEngine.Core.ArtEngine.Contract;

namespace ArtEngine.Core.ArtEngine.Implementation
{
    public class BuilderCollection
    {
        private List<IArtEngineBuilder> _builders;
        public IArtEngineBuilder GetBulder(string key)
        {
            return null;
        }
    }
}
