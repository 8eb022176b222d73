// Stand-in for the Monosyne engine's game clock: the time since launch and of the last frame, in milliseconds.
namespace Monosyne
{
    public class GameTime
    {
        public GameTime()
        {
        }

        /// <summary>A clock at the given frame, time since launch and time of the last frame.</summary>
        public GameTime(long frame, System.TimeSpan totalTime, System.TimeSpan elapsedTime)
        {
            TotalMilliseconds = totalTime.TotalMilliseconds;
            ElapsedMilliseconds = (float)elapsedTime.TotalMilliseconds;
        }

        /// <summary>A clock at launch: no time passed, no frame time.</summary>
        public static GameTime Zero => new GameTime();

        public double TotalMilliseconds { get; private set; }

        public float ElapsedMilliseconds { get; private set; }

        /// <summary>The time since launch.</summary>
        public System.TimeSpan TotalTime => System.TimeSpan.FromMilliseconds(TotalMilliseconds);

        /// <summary>The time since the last frame.</summary>
        public System.TimeSpan ElapsedTime => System.TimeSpan.FromMilliseconds(ElapsedMilliseconds);

        public void Advance(float elapsedMs)
        {
            ElapsedMilliseconds = elapsedMs;
            TotalMilliseconds += elapsedMs;
        }
    }
}
