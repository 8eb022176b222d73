// Stand-in written from the program's callers: BRITEVEX.GameNRE.Model.MultiJackpotDataBuilder is used here but not held by this program.

namespace BRITEVEX.GameNRE.Model
{
    public partial class MultiJackpotDataBuilder
    {
        public MultiJackpotDataBuilder() { }
        public virtual dynamic GetWinCheckpoints(global::BRITEVEX.GameNRE.Model.NreFeaturesTrigger[] features, int jackpotId, int coordinate) => default;
        protected virtual double GetWin(global::BRITEVEX.GameNRE.Model.NreFeaturesTrigger[] features, int jackpotId, int coordinate, double totalBet) => default;
        public MultiJackpotDataBuilder(int[] jackpotIds) { }
        protected virtual void OnInitialize(global::BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent.IFeatureInitializeDataContext featureInitializeContext) { }
    }
}
