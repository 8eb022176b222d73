// Stand-in for the Monosyne engine's storage entry: a file or folder of a storage, by its full path.
namespace Monosyne.Storage
{
    public class StorageEntry
    {
        public enum EntryType
        {
            File,
            Folder
        }

        public StorageEntry(string path, EntryType type)
        {
            Path = path;
            Type = type;
        }

        public string Path { get; }

        public EntryType Type { get; }
    }
}
