// Stand-in for the framework's scene path pattern attribute (SF.Common.UI): a UI control type's scene path, with the
// tag the control is created with in place of "{0}".
using System;
using ContentSystem.Scenes;

namespace SF.Common.UI
{
    [AttributeUsage(AttributeTargets.Class, Inherited = false)]
    public class SceneResourcePathPatternAttribute : ResourcePathAttribute
    {
        private readonly SceneVersion _version;

        public SceneResourcePathPatternAttribute(string pattern, SceneVersion version = SceneVersion.V3)
        {
            Pattern = pattern;
            _version = version;
        }

        public string Pattern { get; }

        /// <summary>The pattern with the tag in place of "{0}".</summary>
        public override string GetPath(object tag) => string.Format(Pattern, tag);

        public override SceneVersion Version => _version;
    }
}
