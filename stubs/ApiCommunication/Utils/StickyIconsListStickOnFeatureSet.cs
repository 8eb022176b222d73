// Stand-in written from the program's callers: ApiCommunication.Utils.StickyIconsListStickOnFeatureSet is used here but not held by this program.

namespace ApiCommunication.Utils
{
    public partial class StickyIconsListStickOnFeatureSet : global::BRITEVEX.Machines.Slots.Games.Common.Features.Abstract.FeatureSetBase
    {
        public virtual int StickyIconIndexOffset { get; set; }
    }
}
