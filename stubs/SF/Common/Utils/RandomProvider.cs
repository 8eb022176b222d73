// Stand-in for the framework's random number source (SF.Common.Utils.RandomProvider), over System.Random.
using System;

namespace SF.Common.Utils
{
    public class RandomProvider : IRandomProvider
    {
        private readonly Random _random = new Random();

        public int GetInt(int min, int max) => _random.Next(min, max);
    }
}
