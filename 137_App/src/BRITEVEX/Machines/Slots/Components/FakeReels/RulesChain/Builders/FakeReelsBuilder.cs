// The fake reels' reel set builder (BRITEVEX.Machines.Slots.Components.FakeReels.RulesChain.Builders.FakeReelsBuilder),
// written from its caller (125's config builder): the fake reels it was configured with, when its condition holds for the
// current spin response.
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Components.FakeReels.RulesChain.Dto;
using BRITEVEX.Machines.Slots.Games.Common.Commands.Condition;

namespace BRITEVEX.Machines.Slots.Components.FakeReels.RulesChain.Builders
{
    public partial class FakeReelsBuilder : IRuleParamsBuilder
    {
        private readonly ICondition _condition;
        private readonly int[][] _fakeReels;

        public FakeReelsBuilder(ICondition condition, int[][] fakeReels)
        {
            _condition = condition;
            _fakeReels = fakeReels;
        }

        public object Build(IRuleData source)
        {
            var response = source?.GetDataValue(RulesValues.CurrentResponseKey) as SpinResponseEx;
            return _condition != null && _condition.Execute(response) ? _fakeReels : null;
        }
    }
}
