// Stand-in for the messaging library's provider of extra headers sent with the messaging connection.
using System.Collections.Generic;

namespace Messaging
{
    public interface IAdditionalDataProvider
    {
        IReadOnlyDictionary<string, string> AdditionalHeaders { get; }
    }
}
