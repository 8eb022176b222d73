// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Components.MultiEngine.IconModelFactorys.MappedIconModelFactory is used here but not held by this program.
// Wraps another icon model factory: the (engine base) icon model it builds shows some icon ids with another id's icon (static and animated) and
// plays another id's sound, by the machine's mappings (key: the icon id, value: the id whose icon or sound is used).
using System.Collections.Generic;
using Monosyne.Scene.V3;
using ReelsEngine;

namespace BRITEVEX.Machines.Slots.Components.MultiEngine.IconModelFactorys
{
    public partial class MappedIconModelFactory : IIconModelFactory
    {
        private readonly IIconModelFactory _iconModelFactory;
        private readonly KeyValuePair<int, int>[] _iconMap;
        private readonly KeyValuePair<int, int>[] _iconSoundMap;

        public MappedIconModelFactory(IIconModelFactory iconModelFactory, KeyValuePair<int, int>[] iconMap = null, params KeyValuePair<int, int>[] iconSoundMap)
        {
            _iconModelFactory = iconModelFactory;
            _iconMap = iconMap;
            _iconSoundMap = iconSoundMap;
        }

        public IIconModel Create(List<Symbol> symbols, List<LongIcon> longIcons, AbstractNode icons, AbstractNode sounds)
        {
            var model = _iconModelFactory.Create(symbols, longIcons, icons, sounds);
            if (model is AbstractIconModel defaultModel)
            {
                if (_iconMap != null)
                {
                    defaultModel.StaticIconsMapping = ToDictionary(_iconMap, defaultModel.StaticIconsMapping);
                    defaultModel.AnimatedIconsMapping = ToDictionary(_iconMap, defaultModel.AnimatedIconsMapping);
                }
                if (_iconSoundMap != null)
                    defaultModel.SoundsMapping = ToDictionary(_iconSoundMap, defaultModel.SoundsMapping);
            }
            return model;
        }

        private static Dictionary<int, int> ToDictionary(KeyValuePair<int, int>[] map, Dictionary<int, int> existing)
        {
            var result = existing ?? new Dictionary<int, int>();
            foreach (var pair in map)
                result[pair.Key] = pair.Value;
            return result;
        }
    }
}
