// Stand-in for the framework's scene resource attribute base (SF.Common.UI): what a UI control type's attribute names
// about the scene it is built from, its path for a tag and its scene format (version).
using System;
using ContentSystem.Scenes;

namespace SF.Common.UI
{
    public abstract class ResourcePathAttribute : Attribute
    {
        public abstract string GetPath(object tag);

        /// <summary>The scene format; an attribute may name it (Version = ...).</summary>
        public virtual SceneVersion Version { get; set; } = SceneVersion.V3;
    }
}
