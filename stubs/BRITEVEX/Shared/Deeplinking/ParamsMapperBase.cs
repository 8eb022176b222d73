// Stand-in for the framework's deep-link parameters (BRITEVEX.Shared.Deeplinking, .Common): the params mapper base
// announces each launch's parameters on the root event aggregator and keeps them in the history storage.
using System;
using System.Collections.Generic;
using Core.Events;

namespace BRITEVEX.Shared.Deeplinking
{
    public class DeepLinkHistoryStorage
    {
        private readonly List<string> _links = new List<string>();

        public IReadOnlyList<string> Links => _links;

        public void Add(string link) => _links.Add(link);
    }
}

namespace BRITEVEX.Shared.Common
{
    using BRITEVEX.Shared.Deeplinking;

    public abstract class ParamsMapperBase : IDisposable
    {
        private readonly RootEventAggregator _rootEventAggregator;
        private readonly DeepLinkHistoryStorage _storage;

        protected ParamsMapperBase(RootEventAggregator rootEventAggregator, DeepLinkHistoryStorage storage)
        {
            _rootEventAggregator = rootEventAggregator;
            _storage = storage;
        }

        protected void TryRaiseDataReceivedEvent(Dictionary<string, string> parameters, string dataString)
        {
            if (!string.IsNullOrEmpty(dataString))
                _storage.Add(dataString);
            _rootEventAggregator.DeepLinkDataReceived.Raise(parameters);
        }

        public abstract void Dispose();
    }

    public class RootEventAggregator
    {
        public EventSource<Dictionary<string, string>> DeepLinkDataReceived { get; } = new EventSource<Dictionary<string, string>>();
    }
}
