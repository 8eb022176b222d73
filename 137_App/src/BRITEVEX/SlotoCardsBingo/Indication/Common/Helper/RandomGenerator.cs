using System;

namespace BRITEVEX.SlotoCardsBingo.Indication.Common.Helper
{
    /// <summary>
    /// A random value from 0 up to maxValue.
    /// </summary>
    public class RandomGenerator : IRandomGenerator
    {
        private readonly Random _random = new Random();

        public float Generate(float maxValue) => (float)(_random.NextDouble() * maxValue);
    }
}
