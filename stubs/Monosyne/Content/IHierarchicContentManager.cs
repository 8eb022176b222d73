// Stand-in for the Monosyne engine's content manager in a tree of managers: loads a folder's assets by name and
// unloads them, alone or with the managers below it.
using System;
using System.IO;

namespace Monosyne.Content
{
    public interface IHierarchicContentManager : IContentManager, IDisposable
    {
        /// <summary>What the manager loads from, for logs.</summary>
        string Tag { get; set; }

        /// <summary>Setting it moves this manager below another one (or out of the tree, with null).</summary>
        IHierarchicContentManager Parent { get; set; }

        /// <summary>The named asset as the type (null when the folder has no such asset).</summary>
        object Load(Type type, string name);

        /// <summary>The named file's stream (null when the folder has no such file).</summary>
        Stream OpenStream(string name);

        /// <summary>Unloads this manager's assets.</summary>
        void UnLoad();

        /// <summary>Unloads this manager's assets and those of every manager below it.</summary>
        void UnloadHierarchy();
    }
}
