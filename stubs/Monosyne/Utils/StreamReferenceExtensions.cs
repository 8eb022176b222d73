// Stand-in for the engine's reference counting of a shared stream (Monosyne.Utils): each holder adds a reference and
// releases it when done.
using System.IO;
using System.Runtime.CompilerServices;

namespace Monosyne.Utils
{
    public static class StreamReferenceExtensions
    {
        private class Counter
        {
            public int Value;
        }

        private static readonly ConditionalWeakTable<Stream, Counter> Counters = new ConditionalWeakTable<Stream, Counter>();

        /// <summary>Adds a holder of the stream; gives the holders' count.</summary>
        public static int AddReference(this Stream stream)
        {
            lock (Counters)
                return ++Counters.GetOrCreateValue(stream).Value;
        }

        /// <summary>Drops a holder of the stream; gives the holders left.</summary>
        public static int Release(this Stream stream)
        {
            lock (Counters)
            {
                var counter = Counters.GetOrCreateValue(stream);
                if (counter.Value > 0)
                    counter.Value--;
                return counter.Value;
            }
        }
    }
}
