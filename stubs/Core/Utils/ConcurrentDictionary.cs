// Stand-in for the framework's Core.Utils.ConcurrentDictionary: the runtime's thread-safe dictionary.
namespace Core.Utils
{
    public class ConcurrentDictionary<TKey, TValue> : System.Collections.Concurrent.ConcurrentDictionary<TKey, TValue>
    {
    }
}
