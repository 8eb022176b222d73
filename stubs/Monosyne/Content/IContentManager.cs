// Stand-in for the Monosyne engine's content manager: loads a folder's assets by name.
using System;
using System.IO;

namespace Monosyne.Content
{
    public interface IContentManager
    {
        /// <summary>The named asset as the type (null when the folder has no such asset).</summary>
        object Load(Type type, string name);

        Stream OpenStream(string name);
    }
}
