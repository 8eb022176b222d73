// Stand-in for the engine's storage abstraction (Core.Storage): directories and files on the local disk,
// plus the small helpers the cache uses (MD5 hash of a string, timing a block).
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;

namespace Core.Storage
{
    public enum XFileMode
    {
        Read,
        Write,
        Append
    }

    public interface IFile
    {
        string Path { get; }
        bool Exists { get; }
        DateTime CreationTime { get; }
        DateTime LastWriteTime { get; }
        Stream Open(XFileMode mode);
        void Delete();
    }

    public interface IDirectory
    {
        string Path { get; }
        void Create();
        IDirectory Subdirectory(string name);
        IFile File(string path);
        IEnumerable<IFile> GetFiles(string pattern);
    }

    public class FileSystemDirectory : IDirectory
    {
        public FileSystemDirectory(string path)
        {
            Path = System.IO.Path.GetFullPath(path);
        }

        public string Path { get; }

        public void Create() => Directory.CreateDirectory(Path);

        public IDirectory Subdirectory(string name) => new FileSystemDirectory(System.IO.Path.Combine(Path, name));

        public IFile File(string path) => new FileSystemFile(System.IO.Path.Combine(Path, path));

        /// <summary>Files of this directory; each file's Path is its name within the directory.</summary>
        public IEnumerable<IFile> GetFiles(string pattern) =>
            Directory.Exists(Path)
                ? Directory.GetFiles(Path, pattern).Select(f => (IFile)new FileSystemFile(f, System.IO.Path.GetFileName(f))).ToArray()
                : new IFile[0];
    }

    public class FileSystemFile : IFile
    {
        private readonly string _fullPath;

        public FileSystemFile(string fullPath, string path = null)
        {
            _fullPath = fullPath;
            Path = path ?? fullPath;
        }

        public string Path { get; }
        public bool Exists => System.IO.File.Exists(_fullPath);
        public DateTime CreationTime => System.IO.File.GetCreationTime(_fullPath);
        public DateTime LastWriteTime => System.IO.File.GetLastWriteTime(_fullPath);

        public Stream Open(XFileMode mode)
        {
            switch (mode)
            {
                case XFileMode.Read:
                    return new FileStream(_fullPath, FileMode.Open, FileAccess.Read, FileShare.Read);
                case XFileMode.Append:
                    return new FileStream(_fullPath, FileMode.Append, FileAccess.Write);
                default:
                    Directory.CreateDirectory(System.IO.Path.GetDirectoryName(_fullPath));
                    return new FileStream(_fullPath, FileMode.Create, FileAccess.ReadWrite);
            }
        }

        public void Delete() => System.IO.File.Delete(_fullPath);
    }

    public static class MD5Core
    {
        public static string GetHashString(string text)
        {
            using (var md5 = MD5.Create())
                return string.Concat(md5.ComputeHash(Encoding.UTF8.GetBytes(text)).Select(b => b.ToString("x2")));
        }
    }

    public static class StopwatchHelper
    {
        public static IDisposable Profile(string name, Action<string> report) => new Measure(name, report);

        private sealed class Measure : IDisposable
        {
            private readonly string _name;
            private readonly Action<string> _report;
            private readonly Stopwatch _stopwatch = Stopwatch.StartNew();

            public Measure(string name, Action<string> report)
            {
                _name = name;
                _report = report;
            }

            public void Dispose() => _report($"{_name} {_stopwatch.ElapsedMilliseconds}ms");
        }
    }
}
