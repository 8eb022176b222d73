// Stand-in for the Monosyne engine's file storage on the device's file system: a folder on disk.
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace Monosyne.Storage
{
    /// <summary>
    /// Maps a storage onto a disk folder: entries list subfolders, then files, each sorted by full
    /// path, and a missing folder lists none.
    /// </summary>
    public class FileStorage : IFileStorage
    {
        public FileStorage(string rootDirectory)
        {
            RootDirectory = Path.GetFullPath(rootDirectory).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar);
        }

        public string RootDirectory { get; }

        public IEnumerable<StorageEntry> GetEntries()
        {
            if (!Directory.Exists(RootDirectory))
                return Enumerable.Empty<StorageEntry>();
            return Directory.GetDirectories(RootDirectory).OrderBy(p => p).Select(p => new StorageEntry(p, StorageEntry.EntryType.Folder))
                .Concat(Directory.GetFiles(RootDirectory).OrderBy(p => p).Select(p => new StorageEntry(p, StorageEntry.EntryType.File)))
                .ToList();
        }

        public IFileStorage CreateSubStorage(string path) => new FileStorage(Path.Combine(RootDirectory, path));

        public bool Exists(string name) => File.Exists(Path.Combine(RootDirectory, name));

        public Stream OpenRead(string name) => File.OpenRead(Path.Combine(RootDirectory, name));

        public void Dispose()
        {
        }
    }
}
