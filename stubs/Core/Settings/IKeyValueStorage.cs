// Stand-in for the framework's key-value storage contract (Core.Settings.IKeyValueStorage): values kept by key (here,
// JSON files of a directory named after their keys).
namespace Core.Settings
{
    public interface IKeyValueStorage
    {
        /// <summary>The value under the key; default(T) when there is none.</summary>
        T Get<T>(string key);

        void Set<T>(string key, T value);
    }
}
