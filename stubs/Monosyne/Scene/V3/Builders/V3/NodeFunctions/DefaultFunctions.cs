// Stand-in for the Monosyne scene builder's node functions (Monosyne.Scene.V3.Builders.V3.NodeFunctions.DefaultFunctions): the
// property maps of the node types, under the engine's type ids as the art engine names them (0 AbstractNode, 17 ControlNode,
// 31 WidgetNode, 38 ProgressNode, 67 MultilineBitmapTextNode). A map's holder reads and writes the named property (or field)
// of the node it is given.
using System.Collections.Generic;

namespace Monosyne.Scene.V3.Builders.V3.NodeFunctions
{
    public static class DefaultFunctions
    {
        public static IReadOnlyDictionary<int, PropertyMap> PropertyMaps { get; } = new Dictionary<int, PropertyMap>
        {
            { 0, new PropertyMap("AbstractNode") },
            { 17, new PropertyMap("ControlNode") },
            { 31, new PropertyMap("WidgetNode") },
            { 38, new PropertyMap("ProgressNode") },
            { 67, new PropertyMap("MultilineBitmapTextNode") },
        };
    }
}
