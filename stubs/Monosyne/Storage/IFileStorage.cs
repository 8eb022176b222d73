// Stand-in for the Monosyne engine's file storage: a folder whose entries (files and folders) can be listed and
// read, and whose subfolders open as storages of their own.
using System;
using System.Collections.Generic;
using System.IO;

namespace Monosyne.Storage
{
    public interface IFileStorage : IDisposable
    {
        /// <summary>The folder's full path.</summary>
        string RootDirectory { get; }

        /// <summary>The folder's own entries (not those of its subfolders), each with its full path.</summary>
        IEnumerable<StorageEntry> GetEntries();

        /// <summary>A subfolder, by its path relative to this folder.</summary>
        IFileStorage CreateSubStorage(string path);

        bool Exists(string name);

        Stream OpenRead(string name);
    }
}
