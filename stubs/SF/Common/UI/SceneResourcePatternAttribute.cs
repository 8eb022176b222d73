// Stand-in for the framework's scene pattern attribute (SF.Common.UI.SceneResourcePattern): a UI control type's scene
// path, with the tag the control is created with in place of "{0}", and how the control is put together.
using System;
using ContentSystem.Scenes;

namespace SF.Common.UI
{
    [AttributeUsage(AttributeTargets.Class, Inherited = false)]
    public class SceneResourcePatternAttribute : ResourcePathAttribute
    {
        private SceneVersion _version = SceneVersion.V3;

        public SceneResourcePatternAttribute(string pattern, bool shared)
        {
            Pattern = pattern;
            Shared = shared;
        }

        public string Pattern { get; }
        public bool Shared { get; }
        public ScreenConstructor SceneConstructor { get; set; }

        /// <summary>The pattern with the tag in place of "{0}".</summary>
        public override string GetPath(object tag) => string.Format(Pattern, tag);

        public override SceneVersion Version => _version;

        /// <summary>The scene version, by the name callers set it under.</summary>
        public SceneVersion SceneVersion
        {
            get => _version;
            set => _version = value;
        }
    }
}
