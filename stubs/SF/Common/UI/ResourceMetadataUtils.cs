// Stand-in for the framework's scene metadata lookup (SF.Common.UI): the scene path (for a tag) and version a UI control
// type's resource attribute names; a type without one has no scene.
using System;
using System.Reflection;
using ContentSystem;
using ContentSystem.Scenes;

namespace SF.Common.UI
{
    public static class ResourceMetadataUtils
    {
        public static SceneMetadata GetResourceMetadata<TAttr>(Type type, object tag = null) where TAttr : ResourcePathAttribute
        {
            var attribute = type.GetCustomAttribute<TAttr>(true);
            if (attribute == null)
                throw new ContentException($"{type.FullName} names no scene ({typeof(TAttr).Name})");
            return new SceneMetadata(attribute.GetPath(tag), attribute.Version);
        }
    }
}
