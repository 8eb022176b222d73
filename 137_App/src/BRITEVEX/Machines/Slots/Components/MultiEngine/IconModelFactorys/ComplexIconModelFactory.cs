// Written from the program's callers: ComplexIconModelFactory (named under BRITEVEX.Machines.SlotEngine by 125's divided
// icon model component and under ...FakeReels.RulesChain.Builders by 381; one class here, beside the other icon model
// factories): an icon model made of parts, each built by its own factory. An icon id is drawn (and sounded) by the part
// that names it, any other id by the first part that names none. The model's own mappings are read first.
using System.Collections.Generic;
using System.Linq;
using Monosyne.Scene.V3;
using ReelsEngine;

namespace BRITEVEX.Machines.Slots.Components.MultiEngine.IconModelFactorys
{
    public class ComplexIconModelFactory : IIconModelFactory
    {
        private readonly ComplexIconModelFactoryParam[] _params;

        public ComplexIconModelFactory(params ComplexIconModelFactoryParam[] factoryParams)
        {
            _params = factoryParams ?? new ComplexIconModelFactoryParam[0];
        }

        public IIconModel Create(List<Symbol> symbols, List<LongIcon> longIcons, AbstractNode icons, AbstractNode sounds) =>
            new ComplexIconModel(_params.Select(p => (p.Icons, p.IconModelFactory.Create(symbols, longIcons, icons, sounds))).ToList());

        private class ComplexIconModel : IIconModel
        {
            private readonly List<(int[] Icons, IIconModel Model)> _parts;

            public ComplexIconModel(List<(int[] Icons, IIconModel Model)> parts)
            {
                _parts = parts;
            }

            public Dictionary<int, int> AnimatedIconsMapping { get; } = new Dictionary<int, int>();

            public Dictionary<int, int> SoundsMapping { get; } = new Dictionary<int, int>();

            public Dictionary<int, int> StaticIconsMapping { get; } = new Dictionary<int, int>();

            public SoundPlayerNode GetIconSound(int iconIndex)
            {
                var index = SoundsMapping.TryGetValue(iconIndex, out var mapped) ? mapped : iconIndex;
                return PartOf(index)?.GetIconSound(index);
            }

            public int IconCount(int reelIndex) => _parts.Count == 0 ? 0 : _parts.Max(p => p.Model.IconCount(reelIndex));

            public AbstractNode Icon(int reelIndex, int iconIndex, bool animated = false)
            {
                var mapping = animated ? AnimatedIconsMapping : StaticIconsMapping;
                var index = mapping.TryGetValue(iconIndex, out var mapped) ? mapped : iconIndex;
                return PartOf(index)?.Icon(reelIndex, index, animated);
            }

            private IIconModel PartOf(int iconIndex) =>
                _parts.FirstOrDefault(p => p.Icons.Contains(iconIndex)).Model ?? _parts.FirstOrDefault(p => p.Icons.Length == 0).Model;
        }
    }
}
