// The fake reels' mystery weights (BRITEVEX.Machines.Slots.Components.FakeReels.RulesChain.Builders.ProbabilitiesConfigurator),
// written from its callers (the machines' rules providers add each mystery icon's weighted replacements): draws a
// mystery's replacement by its weights with the config's random source.
using System;
using System.Collections.Generic;
using System.Linq;
using BRITEVEX.Machines.Slots.Components.FakeReels.RulesChain.Dto;

namespace BRITEVEX.Machines.Slots.Components.FakeReels.RulesChain.Builders
{
    public partial class ProbabilitiesConfigurator
    {
        private readonly Dictionary<int, DestinationWithProbability[]> _byMysteryIcon = new Dictionary<int, DestinationWithProbability[]>();
        private readonly Random _random;

        public ProbabilitiesConfigurator(Random random)
        {
            _random = random ?? new Random();
        }

        public virtual void Add(int mysteryIconId, DestinationWithProbability[] probabilities) => _byMysteryIcon[mysteryIconId] = probabilities;

        public IEnumerable<int> MysteryIconIds => _byMysteryIcon.Keys;

        /// <summary>The icon the mystery turns into, drawn by the weights.</summary>
        public int Draw(int mysteryIconId)
        {
            var destinations = _byMysteryIcon[mysteryIconId];
            var total = destinations.Sum(destination => destination.Probability);
            var roll = _random.NextDouble() * total;
            foreach (var destination in destinations)
            {
                roll -= destination.Probability;
                if (roll < 0)
                    return destination.Destination;
            }
            return destinations[destinations.Length - 1].Destination;
        }
    }
}
