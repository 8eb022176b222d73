// Stand-in written from the program's callers: ApiCommunication.Utils.ReelsJackpotShowPopupFeatureSet is used here but not held by this program.

namespace ApiCommunication.Utils
{
    public partial class ReelsJackpotShowPopupFeatureSet : global::BRITEVEX.Machines.Slots.Games.Common.Features.Abstract.FeatureSetBase
    {
        public ReelsJackpotShowPopupFeatureSet() { }
        public ReelsJackpotShowPopupFeatureSet(int[] jackpotIds) { }
    }
}
