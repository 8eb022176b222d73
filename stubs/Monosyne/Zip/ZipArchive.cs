// Stand-in for the Monosyne engine's zip archive (Monosyne.Zip.ZipArchive): a zip package read from a storage (a game's
// resources package), its entries by their paths inside it.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace Monosyne.Zip
{
    public class ZipArchive : IDisposable
    {
        private readonly System.IO.Compression.ZipArchive _archive;

        public ZipArchive(Stream stream)
        {
            _archive = new System.IO.Compression.ZipArchive(stream, System.IO.Compression.ZipArchiveMode.Read);
        }

        /// <summary>The paths of the archive's files ('/' between folders).</summary>
        public IReadOnlyList<string> EntryNames => _archive.Entries.Where(e => !e.FullName.EndsWith("/")).Select(e => e.FullName).ToList();

        public bool Exists(string name) => _archive.GetEntry(Normalize(name)) != null;

        /// <summary>The entry's bytes, in a stream of their own (seekable).</summary>
        public Stream OpenRead(string name)
        {
            var entry = _archive.GetEntry(Normalize(name)) ?? throw new FileNotFoundException(name);
            var copy = new MemoryStream();
            using (var stream = entry.Open())
                stream.CopyTo(copy);
            copy.Position = 0;
            return copy;
        }

        public void Dispose() => _archive.Dispose();

        private static string Normalize(string name) => name.Replace('\\', '/').TrimStart('/');
    }
}
