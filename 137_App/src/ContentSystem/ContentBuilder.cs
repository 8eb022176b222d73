/*
 * Hands the game a content manager for each storage folder or zip archive. For a zip, a private
 * storage class exposes the archive's entries as folders and files, opening the archive afresh on
 * every call and disposing it before returning. Build and BuildZip ignore rootPath, and
 * BuildBinary does nothing but throw.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using Monosyne;
using Monosyne.Content;
using Monosyne.Storage;

namespace ContentSystem
{
    /// <summary>
    /// Gives every storage folder a content manager of its own, for the running game; a zip package gets a manager
    /// over the archive's entries. Binary packages are not read by this build.
    /// </summary>
    public class ContentBuilder : IContentBuilder
    {
        private readonly Game _game;

        public ContentBuilder(Game game)
        {
            _game = game;
        }

        public IHierarchicContentManager Build(IFileStorage storage, string rootPath)
        {
            return new ContentManagerNode(storage, _game);
        }

        public IHierarchicContentManager BuildZip(IFileStorage storage, string rootPath, string zipPath)
        {
            // The zip path is taken relative to the given storage's root directory.
            return new ContentManagerNode(new ZipFileStorage(Path.Combine(storage.RootDirectory, zipPath)), _game);
        }

        public IHierarchicContentManager BuildBinary(IFileStorage storage, string rootPath, string bipPath)
        {
            throw new ContentException($"Binary package '{bipPath}' can't be read: this build has no reader for the format");
        }

        /// <summary>The files of a zip archive, as one folder (a folder inside it opens as a sub-storage).</summary>
        private class ZipFileStorage : IFileStorage
        {
            private readonly string _zipPath;
            /// <summary>
            /// The prefix is empty at the archive's root and otherwise a path ending in "/"; every
            /// lookup uses prefix + name.
            /// </summary>
            private readonly string _prefix;

            public ZipFileStorage(string zipPath, string prefix = "")
            {
                _zipPath = zipPath;
                _prefix = prefix;
            }

            /// <summary>
            /// For example, prefix "img/" gives the zip path plus "/img".
            /// </summary>
            public string RootDirectory => _prefix.Length == 0 ? _zipPath : _zipPath + "/" + _prefix.TrimEnd('/');

            public IEnumerable<StorageEntry> GetEntries()
            {
                using (var archive = ZipFile.OpenRead(_zipPath))
                {
                    // ToList runs before the archive is disposed; a lazy query would read a closed
                    // archive. Trace with prefix "" and entries img/a.png, img/b.png and x.txt:
                    // after grouping, both img entries map to one Folder at root + "/img", and
                    // x.txt becomes a File.
                    return archive.Entries
                        .Where(e => e.FullName.StartsWith(_prefix, StringComparison.Ordinal) && e.FullName.Length > _prefix.Length)
                        .Select(e => e.FullName.Substring(_prefix.Length))
                        .Select(rest => rest.Contains('/')
                            ? new StorageEntry(RootDirectory + "/" + rest.Substring(0, rest.IndexOf('/')), StorageEntry.EntryType.Folder)
                            : new StorageEntry(RootDirectory + "/" + rest, StorageEntry.EntryType.File))
                        .GroupBy(e => e.Path)
                        .Select(g => g.First())
                        .ToList();
                }
            }

            /// <summary>
            /// Slashes are trimmed and one "/" is added, so "/img/" and "img" both give prefix
            /// "img/".
            /// </summary>
            public IFileStorage CreateSubStorage(string path) => new ZipFileStorage(_zipPath, _prefix + path.Trim('/', '\\') + "/");

            public bool Exists(string name)
            {
                using (var archive = ZipFile.OpenRead(_zipPath))
                    return archive.GetEntry(_prefix + name) != null;
            }

            public Stream OpenRead(string name)
            {
                using (var archive = ZipFile.OpenRead(_zipPath))
                {
                    var entry = archive.GetEntry(_prefix + name) ?? throw new FileNotFoundException($"No '{name}' in {RootDirectory}");
                    // The entry is copied into memory because its stream closes with the archive;
                    // the whole entry is held at once.
                    var copy = new MemoryStream();
                    using (var stream = entry.Open())
                        stream.CopyTo(copy);
                    // Rewound so the caller reads from the start.
                    copy.Position = 0;
                    return copy;
                }
            }

            public void Dispose()
            {
            }
        }
    }
}
