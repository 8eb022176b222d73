// The fake reels' weighted replacement (BRITEVEX.Machines.Slots.Components.FakeReels.RulesChain.Dto.DestinationWithProbability),
// written from its callers (the machines' mystery tables): an icon a mystery may turn into, with its weight.
namespace BRITEVEX.Machines.Slots.Components.FakeReels.RulesChain.Dto
{
    public partial class DestinationWithProbability
    {
        public DestinationWithProbability(int destination, double probability)
        {
            Destination = destination;
            Probability = probability;
        }

        public int Destination { get; }

        public double Probability { get; }
    }
}
