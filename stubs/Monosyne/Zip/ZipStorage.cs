// Stand-in for the Monosyne engine's zip storage (Monosyne.Zip.ZipStorage): a zip archive read as a storage, its files by
// their paths inside it; disposing it closes the archive (a storage made with no archive has none to close).
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Monosyne.Storage;

namespace Monosyne.Zip
{
    public class ZipStorage : IFileStorage
    {
        private readonly ZipArchive _archive;
        private readonly string _prefix;

        public ZipStorage(ZipArchive archive) : this(archive, string.Empty)
        {
        }

        private ZipStorage(ZipArchive archive, string prefix)
        {
            _archive = archive;
            _prefix = prefix;
        }

        public string RootDirectory => _prefix.TrimEnd('/');

        public IEnumerable<StorageEntry> GetEntries()
        {
            var below = _archive.EntryNames.Where(n => n.StartsWith(_prefix)).Select(n => n.Substring(_prefix.Length)).ToList();
            var folders = below.Where(n => n.Contains('/')).Select(n => n.Substring(0, n.IndexOf('/'))).Distinct()
                .Select(n => new StorageEntry(_prefix + n, StorageEntry.EntryType.Folder));
            var files = below.Where(n => !n.Contains('/')).Select(n => new StorageEntry(_prefix + n, StorageEntry.EntryType.File));
            return folders.Concat(files).ToList();
        }

        public IFileStorage CreateSubStorage(string path) => new ZipStorage(_archive, _prefix + path.Replace('\\', '/').Trim('/') + "/");

        public bool Exists(string name) => _archive != null && _archive.Exists(_prefix + name);

        public Stream OpenRead(string name) => _archive.OpenRead(_prefix + name);

        public void Dispose()
        {
            if (_prefix.Length == 0)
                _archive?.Dispose();
        }
    }
}
