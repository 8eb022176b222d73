// Stand-in for the Monosyne engine's game clock: the time since launch and of the last frame, in milliseconds.
namespace Monosyne
{
    public class GameTime
    {
        public double TotalMilliseconds { get; private set; }

        public float ElapsedMilliseconds { get; private set; }

        public void Advance(float elapsedMs)
        {
            ElapsedMilliseconds = elapsedMs;
            TotalMilliseconds += elapsedMs;
        }
    }
}
