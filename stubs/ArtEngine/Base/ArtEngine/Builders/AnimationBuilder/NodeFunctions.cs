// Stand-in for the art engine's node functions (ArtEngine.Base.ArtEngine.Builders.AnimationBuilder.NodeFunctions): the engine's
// default node functions, as the art engine's get-value step reads them (their property maps are the scene builder's).
using System.Collections.Generic;
using Monosyne.Scene.V3.Builders.V3.NodeFunctions;

namespace ArtEngine.Base.ArtEngine.Builders.AnimationBuilder
{
    public static class NodeFunctions
    {
        public static class DefaultFunctions
        {
            public static IReadOnlyDictionary<int, PropertyMap> PropertyMaps =>
                Monosyne.Scene.V3.Builders.V3.NodeFunctions.DefaultFunctions.PropertyMaps;
        }
    }
}
