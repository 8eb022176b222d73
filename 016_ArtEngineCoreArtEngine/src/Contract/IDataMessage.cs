/*
 * Declares a string-keyed message that is read through typed lookups, raw entry enumeration and a
 * text report.
 */
using System.Collections.Generic;

namespace ArtEngine.Core.ArtEngine.Contract
{
    public interface IDataMessage
    {
        bool TryGetMessage<T>(string key, out T value);

        T GetMessage<T>(string key);

        IEnumerable<KeyValuePair<string, object>> Entries { get; }

        string Report();
    }
}
