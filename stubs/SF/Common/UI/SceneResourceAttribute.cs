// Stand-in for the framework's scene resource attribute (SF.Common.UI): the one scene a UI control type is built from.
using System;
using ContentSystem.Scenes;

namespace SF.Common.UI
{
    [AttributeUsage(AttributeTargets.Class, Inherited = false)]
    public class SceneResourceAttribute : ResourcePathAttribute
    {
        private readonly SceneVersion _version;

        public SceneResourceAttribute(string path, SceneVersion version = SceneVersion.V3)
        {
            Path = path;
            _version = version;
        }

        public string Path { get; }

        /// <summary>The one path, whatever the tag.</summary>
        public override string GetPath(object tag) => Path;

        public override SceneVersion Version => _version;
    }
}
