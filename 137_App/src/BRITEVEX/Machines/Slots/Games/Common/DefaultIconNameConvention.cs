// The machines' icon node names (BRITEVEX.Machines.Slots.Games.Common.DefaultIconNameConvention), written from its callers: an
// icon's static node is the static prefix and its index, its animated node the animated prefix and its index ("icon_" and
// "anim_", the prefixes every caller gives); its sound node shares the static node's name.

namespace BRITEVEX.Machines.Slots.Games.Common
{
    public partial class DefaultIconNameConvention : global::ReelsEngine.IIconNameConvention
    {
        private readonly string _staticPrefix;
        private readonly string _animatedPrefix;

        public DefaultIconNameConvention() : this("icon_", "anim_") { }

        public DefaultIconNameConvention(string staticPrefix, string animatedPrefix)
        {
            _staticPrefix = staticPrefix;
            _animatedPrefix = animatedPrefix;
        }

        public virtual string GetName(int iconIndex, bool isAnimated = false) => (isAnimated ? _animatedPrefix : _staticPrefix) + iconIndex;

        public virtual string GetSoundName(int iconIndex) => _staticPrefix + iconIndex;
    }
}
