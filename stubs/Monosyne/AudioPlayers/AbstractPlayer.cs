// Stand-in for the Monosyne engine's audio player base (Monosyne.AudioPlayers.AbstractPlayer): a player that plays, stops,
// pauses and resumes its sound, tells its state, and has a volume and a looping flag.
namespace Monosyne.AudioPlayers
{
    public abstract class AbstractPlayer
    {
        public virtual bool Looping { get; set; }

        /// <summary>From 0 (silent) to 1 (full).</summary>
        public virtual float Volume { get; set; } = 1f;

        public abstract PlayerState State { get; }

        public abstract void Play();
        public abstract void Stop();
        public abstract void Pause();
        public abstract void Resume();
    }
}
