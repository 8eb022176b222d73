// Stand-in written from the program's callers: ApiCommunication.Utils.StickyIconStickOnFeatureSet is used here but not held by this program.

namespace ApiCommunication.Utils
{
    public partial class StickyIconStickOnFeatureSet : global::BRITEVEX.Machines.Slots.Games.Common.Features.Abstract.FeatureSetBase
    {
        public virtual int HidingIconIndex { get; set; }
        public virtual int StickyIconIndex { get; set; }
    }
}
