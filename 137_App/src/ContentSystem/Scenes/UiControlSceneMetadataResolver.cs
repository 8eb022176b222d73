using System;
using SF.Common.UI;

namespace ContentSystem.Scenes
{
    /// <summary>
    /// A control type's scene, from its resource attribute: the path for the tag, and the scene version.
    /// </summary>
    public class UiControlSceneMetadataResolver : IUiControlSceneMetadataResolver
    {
        public SceneMetadata Resolve(Type type, object tag = null)
        {
            return ResourceMetadataUtils.GetResourceMetadata<ResourcePathAttribute>(type, tag);
        }
    }
}
