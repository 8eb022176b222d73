// Stand-in for the framework's scene metadata lookup (SF.Common.UI): the scene path (for a tag) and version a UI control
// type's resource attribute names; a type without one has no scene. A type with both a multi-scene and a one-scene
// attribute is built, for a tag, from the multi-scene one's path for it, and with no tag from the one scene.
using System;
using System.Linq;
using System.Reflection;
using ContentSystem;
using ContentSystem.Scenes;

namespace SF.Common.UI
{
    public static class ResourceMetadataUtils
    {
        public static SceneMetadata GetResourceMetadata<TAttr>(Type type, object tag = null) where TAttr : ResourcePathAttribute
        {
            var attributes = type.GetCustomAttributes<TAttr>(true).ToList();
            if (attributes.Count == 0)
                throw new ContentException($"{type.FullName} names no scene ({typeof(TAttr).Name})");
            var attribute = attributes.FirstOrDefault(a => a is MultiSceneResourceAttribute == (tag != null)) ?? attributes[0];
            return new SceneMetadata(attribute.GetPath(tag), attribute.Version);
        }
    }
}
