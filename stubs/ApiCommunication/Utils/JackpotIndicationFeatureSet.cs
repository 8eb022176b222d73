// Stand-in written from the program's callers: ApiCommunication.Utils.JackpotIndicationFeatureSet is used here but not held by this program.

namespace ApiCommunication.Utils
{
    public partial class JackpotIndicationFeatureSet : global::BRITEVEX.Machines.Slots.Games.Common.Features.Abstract.FeatureSetBase
    {
        public JackpotIndicationFeatureSet() { }
        public JackpotIndicationFeatureSet(int reelsJackpotProgressAnimationDuration, int[] jackpotIds, string reelsJackpotProgressAnimationTemplate) { }
    }
}
