// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.SymbolIconModel is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Games.Common
{
    public partial class SymbolIconModel
    {
        public SymbolIconModel() { }
        protected virtual global::Monosyne.Scene.V3.SoundPlayerNode GetIconSoundInternal(int iconIndex) => default;
        public virtual dynamic GetIconSound(int iconIndex) => default;
        public SymbolIconModel(global::Monosyne.Scene.V3.ContainerNode icons, global::Monosyne.Scene.V3.ContainerNode sounds, global::BRITEVEX.Machines.Slots.Components.ExpandingWilds.IExpandingWildNameConvention nameConvention, global::System.Collections.Generic.List<global::ReelsEngine.Symbol> symbols, string animationName) { }
    }
}
