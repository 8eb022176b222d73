// Stand-in written from the program's callers: BRITEVEX.GameNRE.Model.KingsValorJackpotIndicationFeatureSet is used here but not held by this program.

namespace BRITEVEX.GameNRE.Model
{
    public partial class KingsValorJackpotIndicationFeatureSet : global::BRITEVEX.Machines.Slots.Games.Common.Features.Abstract.FeatureSetBase
    {
        /// <summary>The builder finds its sets by id: the jackpot indication's, as the slot's components ask by it.</summary>
        public override string Id => global::BRITEVEX.Machines.Slots.Games.Common.CommonConstants.JackpotIndicationFeatureId;
        public KingsValorJackpotIndicationFeatureSet() { }
        public KingsValorJackpotIndicationFeatureSet(int arg0, dynamic jackpotIds, string arg2) { }
    }
}
