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

        public SceneResourceAttribute(string path, SceneVersion version = SceneVersion.V3, ScreenConstructor constructor = default)
        {
            Path = path;
            _version = version;
            Constructor = constructor;
        }

        /// <summary>The scene by its path in the scene hierarchy (named as callers name it: sceneHierarchyPath:).</summary>
        public SceneResourceAttribute(string sceneHierarchyPath)
            : this(sceneHierarchyPath, SceneVersion.V3, default(ScreenConstructor))
        {
        }

        /// <summary>The scene by its resource name and how its control is put together (given by name).</summary>
        public SceneResourceAttribute(ScreenConstructor screenName, string resourceName)
            : this(resourceName, SceneVersion.V3, screenName)
        {
        }

        /// <summary>The scene and how its control is put together (the stand-in scenes are all built alike); shared: whether
        /// the controls of the type share one loaded scene.</summary>
        public SceneResourceAttribute(string path, ScreenConstructor screenConstructor, SceneVersion version = SceneVersion.V3, bool shared = true)
            : this(path, version, screenConstructor)
        {
            Shared = shared;
        }

        public bool Shared { get; } = true;

        /// <summary>The scene, how its control is put together and where the scene comes from (the stand-in scenes all
        /// come from the content root).</summary>
        public SceneResourceAttribute(string path, ScreenConstructor screenConstructor, SceneSource source)
            : this(path, SceneVersion.V3, screenConstructor)
        {
        }

        /// <summary>The scene version, the scene and how its control is put together, as callers name them (scene:,
        /// constructor:, version:).</summary>
        public SceneResourceAttribute(SceneVersion version, string scene, ScreenConstructor constructor)
            : this(scene, version, constructor)
        {
        }

        /// <summary>The scene, how its control is put together and the scene version, as callers name them (path, constructor, sceneVersion).</summary>
        public SceneResourceAttribute(string path, ScreenConstructor constructor, SceneVersion sceneVersion)
            : this(path, sceneVersion, constructor)
        {
        }

        /// <summary>The scene by its resource id, how its control is put together and the scene version, as callers name them.</summary>
        public SceneResourceAttribute(ScreenConstructor constructor, string resourceId, SceneVersion sceneVersion)
            : this(resourceId, sceneVersion, constructor)
        {
        }

        /// <summary>The scene and how its control is put together, for the scene version V3 (named as callers name them:
        /// RelativePath:, UsageType:).</summary>
        public SceneResourceAttribute(string RelativePath, ScreenConstructor UsageType)
            : this(RelativePath, UsageType, SceneVersion.V3)
        {
        }

        /// <summary>The scene by its resource name and how its control is put together, for a screen version (the stand-in
        /// scenes are all built alike, V3).</summary>
        public SceneResourceAttribute(string path, ScreenConstructor constructor, ScreenVersion screenVersion)
            : this(path, SceneVersion.V3, constructor)
        {
        }

        /// <summary>The scene with a style suffix of its name by default (the stand-in scenes are all built alike, V3).</summary>
        public SceneResourceAttribute(string path, SceneVersionCustomStyle defaultStyleSuffix)
            : this(path, SceneVersion.V3)
        {
            DefaultStyleSuffix = defaultStyleSuffix;
        }

        public SceneVersionCustomStyle DefaultStyleSuffix { get; }

        /// <summary>The scene, how its control is put together and its numbered version (the stand-in scenes are all
        /// built alike, V3).</summary>
        public SceneResourceAttribute(string path, ScreenConstructor constructor, long version)
            : this(path, SceneVersion.V3, constructor)
        {
        }

        /// <summary>The scene and whether the controls of the type share one loaded scene (how it is put together and its
        /// version set by name: SceneConstructor =, SceneVersion =).</summary>
        public SceneResourceAttribute(string path, bool shared)
            : this(path, SceneVersion.V3)
        {
            Shared = shared;
        }
        /// <summary>How the control is put together, by the name callers set it under.</summary>
        public ScreenConstructor SceneConstructor
        {
            get => Constructor;
            set => Constructor = value;
        }

        /// <summary>The scene, how its control is put together and the scene version, as callers name them (scene:,
        /// constructor:, sceneVersion:).</summary>
        public SceneResourceAttribute(ScreenConstructor constructor, SceneVersion sceneVersion, string scene)
            : this(scene, sceneVersion, constructor)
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

        /// <summary>The scene version, by the name callers set it under.</summary>
        public SceneVersion SceneVersion
        {
            get => _version;
            set => _version = value;
        }

        /// <summary>How the control is put together from its scene (the stand-in scenes are all built alike).</summary>
        public ScreenConstructor Constructor { get; set; }
    }
}
