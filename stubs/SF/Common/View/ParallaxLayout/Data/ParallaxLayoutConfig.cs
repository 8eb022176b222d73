// Stand-in for the framework's parallax layout data (SF.Common.View.ParallaxLayout.Data): the layout asset's layers
// (a layer of named layers, each naming its sprite asset), the layout built from it for the scroll node (layers of
// items, each with its sprite asset) and the directions a parallax scroll runs in.
using System.Collections.Generic;
using System.Linq;

namespace SF.Common.View.ParallaxLayout.Data
{
    public enum ParallaxScrollDirection
    {
        LEFT_RIGHT,
        TOP_BOTTOM,
        RIGHT_LEFT,
        BOTTOM_TOP
    }

    /// <summary>A layer of the layout asset ("layout_config"): its name, its sprite asset and the layers under it.</summary>
    public class ParallaxLayoutConfigDto
    {
        public string LayerName { get; set; }
        public string AssetName { get; set; }
        public float Speed { get; set; } = 1f;
        public List<ParallaxLayoutConfigDto> Layers { get; set; } = new List<ParallaxLayoutConfigDto>();
    }

    public class ParallaxLayoutItemConfig
    {
        public ParallaxLayoutItemConfig(string assetName)
        {
            AssetName = assetName;
        }

        public string AssetName { get; }
    }

    public class ParallaxLayoutLayerConfig
    {
        public ParallaxLayoutLayerConfig(string name, float speed, IReadOnlyList<ParallaxLayoutItemConfig> items)
        {
            Name = name;
            Speed = speed;
            Items = items;
        }

        public string Name { get; }
        public float Speed { get; }
        public IReadOnlyList<ParallaxLayoutItemConfig> Items { get; }
    }

    public class ParallaxLayoutConfig
    {
        public ParallaxLayoutConfig(IReadOnlyList<ParallaxLayoutLayerConfig> layers)
        {
            Layers = layers;
        }

        public IReadOnlyList<ParallaxLayoutLayerConfig> Layers { get; }
    }

    public interface IParallaxLayoutConfigBuilder
    {
        ParallaxLayoutConfig Build(ParallaxLayoutConfigDto dto);
    }

    /// <summary>Builds the scroll node's layout from the asset: each layer but "templates" (the item templates) with the
    /// sprites of the layers under it.</summary>
    public class ParallaxLayoutConfigBuilder : IParallaxLayoutConfigBuilder
    {
        public ParallaxLayoutConfig Build(ParallaxLayoutConfigDto dto)
        {
            var layers = (dto?.Layers ?? new List<ParallaxLayoutConfigDto>())
                .Where(l => l.LayerName != "templates")
                .Select(l => new ParallaxLayoutLayerConfig(l.LayerName, l.Speed,
                    (l.Layers ?? new List<ParallaxLayoutConfigDto>()).Select(i => new ParallaxLayoutItemConfig(i.AssetName)).ToList()))
                .ToList();
            return new ParallaxLayoutConfig(layers);
        }
    }
}
