/*
 * Caches downloaded HTTP bodies as files named by a hash, each ending in a four-byte trailer that
 * marks a complete write. Store writes the body and trailer, then marks the hash validated. Open
 * checks an unvalidated file once, for expiry by creation time and for the trailer, then serves it
 * by reading the whole file into memory behind a CacheStream that hides the trailer. Per-hash
 * CacheEntry objects, shared across threads, record which files have passed. Cleanup separately
 * deletes files not written for a week.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using Core.Storage;
using Core.Utils;
using XLog;

namespace Core.Cache
{
    public class CacheManager {
        /// <summary>
        /// Per-hash flag set once the file has passed Verify or been fully written by Store;
        /// nothing here resets it, so later Opens of that hash skip the expiry and trailer checks.
        /// </summary>
        private class CacheEntry {
            public bool Validated;
        }

        public const int HashStringLength = 47;

        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(CacheManager));

        /// <summary>
        /// Trailer that Store appends after the body and Verify expects as the file's last four
        /// bytes; a file without it is deleted as incomplete.
        /// </summary>
        const uint Magic = 0xAABBCCDD;
        /// <summary>
        /// A file counts as expired one day after its creation time (ShouldUpdate), and Cleanup
        /// deletes files whose last write is more than seven days old.
        /// </summary>
        private static readonly TimeSpan CacheExpirationTime = TimeSpan.FromDays(1);
        private static readonly TimeSpan CacheRemoveTime = TimeSpan.FromDays(7);

        private readonly IDirectory _cacheDirectory;
        /// <summary>
        /// One CacheEntry per hash, never removed; lock (_entries) guards the map, and each entry
        /// is itself the lock for its own verification.
        /// </summary>
        private readonly Dictionary<string, CacheEntry> _entries = new Dictionary<string, CacheEntry>();
        private readonly Dictionary<string, List<CacheStream>> _references = new Dictionary<string, List<CacheStream>>();

        public CacheManager(IDirectory storage)
        {
            _cacheDirectory = storage;
            _cacheDirectory.Create();
        }

        /// <summary>
        /// Deletes each file whose last write is over seven days old; an IOException on one file is
        /// logged and the loop goes on to the next.
        /// </summary>
        public void Cleanup()
        {
            using (StopwatchHelper.Profile("Cleaning cache...", s => Log.Info(s))) {
                var currDate = DateTime.Now;
                foreach (var filename in _cacheDirectory.GetFiles("*")) {
                    try {
                        var file = _cacheDirectory.File(filename.Path);
                        if (currDate - file.LastWriteTime > CacheRemoveTime) {
                            file.Delete();
                        }
                    } catch (IOException e) {
                        Log.Warn($"Couldn't remove file {filename.Path} from cache directory", e);
                    }
                }
            }
        }

        public string CreateHash(string uri)
        {
            return MD5Core.GetHashString(uri);
        }

        /// <summary>
        /// Returns an in-memory CacheStream, or null if the file is missing, expired, lacks the
        /// trailer or can't be read. The second Validated check inside the lock stops a thread that
        /// waited on the lock from verifying the same file again.
        /// </summary>
        public Stream Open(string hash) {
            var entry = GetCacheEntry(hash);
            if (!entry.Validated) {
                lock (entry) {
                    if (!entry.Validated) {
                        var stream = Verify(hash);
                        // Only a successful Verify marks the entry; after a null result the next
                        // Open verifies again.
                        if (stream != null) {
                            entry.Validated = true;
                        }
                        return stream;
                    }
                }
            }
            // Validated path: no expiry or trailer check, and any failure to open or read, such as
            // the file having been removed by Cleanup, yields null.
            try {
                using (var stream = _cacheDirectory.File(hash).Open(XFileMode.Read)) {
                    return CreateCacheStream(stream, hash);                    
                }
            } catch {
                return null;
            }
        }

        /// <summary>
        /// Copies the HTTP body into a freshly created file, appends the trailer and only then
        /// marks the hash validated; on any failure it tries to delete the partial file and
        /// rethrows.
        /// </summary>
        public async Task Store(HttpContent content, string hash)
        {
            try {
                using (var stream = CreateStream(hash)) {
                    await content.CopyToAsync(stream);
                    using (var writer = new BinaryWriter(stream)) {
                        writer.Write(Magic);
                    }
                }
                GetCacheEntry(hash).Validated = true;
            } catch (Exception e) {
                Log.Warn($"Failed to cache hash \"{hash}\"", e);
                RemoveFile(hash);
                throw;
            }
        }

        public bool RemoveFile(string hash)
        {
            try {
                _cacheDirectory.File(hash).Delete();
                return true;
            } catch (Exception) {
                return false;
            }
        }

        public bool IsValidFileExists(string hash)
        {
            var file = _cacheDirectory.File(hash);
            return file.Exists && !ShouldUpdate(hash);
        }

        private CacheEntry GetCacheEntry(string hash)
        {
            CacheEntry entry;
            lock (_entries) {
                if (!_entries.TryGetValue(hash, out entry)) {
                    entry = new CacheEntry();
                    _entries[hash] = entry;
                }
            }
            return entry;
        }

        /// <summary>
        /// The file is read only if it is within the expiry window, and is served only if it ends
        /// with the trailer; an expired file or one without the trailer is deleted and null
        /// returned. An IOException is logged and also gives null, but leaves the file in place.
        /// </summary>
        private Stream Verify(string hash) {
            if (ShouldUpdate(hash)) {
                RemoveFile(hash);
                Log.Trace($"File \"{hash}\" removed from cache");
                return null;
            }
            Stream stream = null;
            try {
                stream = _cacheDirectory.File(hash).Open(XFileMode.Read);
                Log.Debug($"Verify file \"{hash}\" for storing in cache");
                // Reads the last four bytes; the reader leaves the stream open so it can be
                // rewound for the copy below.
                stream.Seek(-4, SeekOrigin.End);
                var valid = true;
                using (var reader = new BinaryReader(stream, Encoding.Unicode, true)) {
                    var magic = reader.ReadUInt32();
                    if (magic != Magic) {
                        valid = false;
                    }
                }
                if (valid) {
                    Log.Debug($"Verification of file \"{hash}\" passed");
                    // Rewinds so the whole file, trailer included, is copied; CacheStream hides
                    // the trailer through Length and Seek.
                    stream.Seek(0, SeekOrigin.Begin);
                    using (stream) {
                        return CreateCacheStream(stream, hash);
                    }
                }
                stream.Dispose();
                RemoveFile(hash);
            }
            catch (IOException e) {
                stream?.Dispose();
                Log.Warn("Failed to verify file", e);
            }
            return null;
        }

        /// <summary>
        /// Copies the source into a MemoryStream sized to its length, disposes the source and wraps
        /// the rewound copy. The copy buffer is the length capped at 81920 bytes, e.g. 1000 bytes
        /// for a 1000-byte file.
        /// </summary>
        private CacheStream CreateCacheStream(Stream stream, string hash)
        {
            var ms = new MemoryStream((int)stream.Length);
            var toCopy = Math.Min(stream.Length, 81920L);
            stream.CopyTo(ms, (int)toCopy);
            stream.Dispose();
            ms.Seek(0, SeekOrigin.Begin);
            return new CacheStream(ms, hash);
        }

        /// <summary>
        /// A file whose creation time can't be read counts as expired, because GetCreationTime then
        /// returns DateTime.MinValue.
        /// </summary>
        private bool ShouldUpdate(string hash)
        {
            var creationTime = GetCreationTime(hash);
            return DateTime.Now - creationTime > CacheExpirationTime;
        }

        private Stream CreateStream(string hash)
        {
            try {
                var path = _cacheDirectory.File(hash);
                // A new file gets a fresh creation time, which ShouldUpdate relies on.
                if (path.Exists) {
                    path.Delete();
                }
                var stream = path.Open(XFileMode.Write);
                stream.SetLength(0);
                return stream;
            } catch (Exception e) {
                Log.Warn($"Failed to open cached stream<? with hash '{hash}'?>. Returning null.", e);
                return null;
            }
        }

        private DateTime GetCreationTime(string path)
        {
            try {
                return _cacheDirectory.File(path).CreationTime;
            } catch (Exception) {
                return DateTime.MinValue;
            }
        }
    }

    /// <summary>
    /// Read-only stream over an in-memory cache file whose last Offset bytes are the trailer. Reads
    /// and Position pass through unchanged, while Length and end-relative seeks leave the trailer
    /// out; e.g. a 104-byte copy holding a 100-byte body reports Length 100.
    /// </summary>
    class CacheStream : Stream
    {
        public const int Offset = 4;

        private readonly Stream _stream;
        private readonly string _hash;

        public event Action Disposed = () => { };

        public CacheStream(Stream stream, string hash)
        {
            _stream = stream;
            _hash = hash;
        }

        public string Hash { get { return _hash; } }

        public override bool CanRead { get { return _stream.CanRead; } }
        public override bool CanSeek { get { return _stream.CanSeek; } }
        public override bool CanWrite { get { return false; } }
        public override long Length { get { return _stream.Length - Offset; } }

        public override long Position {
            get { return _stream.Position; }
            set { _stream.Position = value; }
        }

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
            if (disposing) {
                _stream.Dispose();
            }
            Disposed();
        }

        public override void Flush()
        {
            throw new NotImplementedException();
        }

        public override long Seek(long offset, SeekOrigin origin)
        {
            switch (origin) {
                case SeekOrigin.Begin:
                case SeekOrigin.Current:
                    return _stream.Seek(offset, origin);
                case SeekOrigin.End:
                    // Shifts end-relative seeks back past the trailer: Seek(0, End) on a 104-byte
                    // copy lands at 100, the end of the body.
                    return _stream.Seek(offset - Offset, origin);
            }
            throw new InvalidOperationException();
        }

        public override int Read(byte[] buffer, int offset, int count)
        {
            return _stream.Read(buffer, offset, count);
        }

        public override void SetLength(long value)
        {
            throw new NotImplementedException();
        }

        public override void Write(byte[] buffer, int offset, int count)
        {
            throw new NotImplementedException();
        }
    }
}
