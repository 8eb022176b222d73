// Stand-in for the framework's scene resource attribute (SF.Common.UI): the one scene a UI control type is built from
// (a type without one of its own is built from its base type's).
using System;
using ContentSystem.Scenes;

namespace SF.Common.UI
{
    [AttributeUsage(AttributeTargets.Class, Inherited = true)]
    public class SceneResourceAttribute : ResourcePathAttribute
    {
        private SceneVersion _version;

        public SceneResourceAttribute(string path, SceneVersion version = SceneVersion.V3)
        {
            Path = path;
            _version = version;
        }

        /// <summary>The scene and how its control is put together (the stand-in scenes are all built alike).</summary>
        public SceneResourceAttribute(string path, ScreenConstructor screenConstructor, SceneVersion version)
            : this(path, version)
        {
        }

        /// <summary>The scene and how its control is put together, for the scene version V3.</summary>
        public SceneResourceAttribute(string path, ScreenConstructor screenConstructor)
            : this(path, screenConstructor, SceneVersion.V3)
        {
        }

        public string Path { get; }

        /// <summary>The one path, whatever the tag.</summary>
        public override string GetPath(object tag) => Path;

        public override SceneVersion Version
        {
            get => _version;
            set => _version = value;
        }

        /// <summary>How the control is put together from its scene (the stand-in scenes are all built alike).</summary>
        public ScreenConstructor Constructor { get; set; }
    }
}
