// Stand-in for the remote resources library's bundle (RemoteResources.RemoteResourceBundle<TKey, TResource>): the
// resources downloaded together under one id.
using System.Collections.Generic;

namespace RemoteResources
{
    public class RemoteResourceBundle<TKey, TResource>
    {
        public RemoteResourceBundle(TKey id, IEnumerable<TResource> resources)
        {
            Id = id;
            Resources = new List<TResource>(resources);
        }

        public TKey Id { get; }

        public List<TResource> Resources { get; }
    }
}
