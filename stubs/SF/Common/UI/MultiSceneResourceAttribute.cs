// Stand-in for the framework's multi-scene resource attribute (SF.Common.UI): the scenes a UI control type can be built
// from, one for each value of the tag it is made with (an enum's value, or a number, picks the path at that index).
using System;
using ContentSystem.Scenes;

namespace SF.Common.UI
{
    [AttributeUsage(AttributeTargets.Class, Inherited = true)]
    public class MultiSceneResourceAttribute : ResourcePathAttribute
    {
        private SceneVersion _version;

        public MultiSceneResourceAttribute(SceneVersion version, params string[] paths)
        {
            _version = version;
            Paths = paths;
        }

        public MultiSceneResourceAttribute(params string[] v2)
            : this(SceneVersion.V3, v2)
        {
        }

        public string[] Paths { get; }

        /// <summary>The path at the tag's index.</summary>
        public override string GetPath(object tag) => Paths[Convert.ToInt32(tag)];

        public override SceneVersion Version
        {
            get => _version;
            set => _version = value;
        }
    }
}
