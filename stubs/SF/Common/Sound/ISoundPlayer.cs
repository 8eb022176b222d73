// Stand-in for the framework's fading sound player contract (SF.Common.Sound.ISoundPlayer): plays, resumes and stops an
// engine audio player with a fade, and changes its volume.
using Monosyne.AudioPlayers;

namespace SF.Common.Sound
{
    public interface ISoundPlayer
    {
        /// <summary>Takes the engine player the sounds are played on.</summary>
        void InitializePlayer(AbstractPlayer player);

        /// <summary>Stops the sound and lets the player go.</summary>
        void Deinitialize();

        /// <summary>Plays from the start, its volume rising to full over the fade time (ms).</summary>
        void Play(int fadeInTime, bool loop);

        /// <summary>Plays on from where the sound is, its volume rising to full over the fade time (ms).</summary>
        void Resume(int fadeInTime);

        /// <summary>Stops the sound once its volume has fallen to nothing over the fade time (ms).</summary>
        void Stop(int fadeOutTime = 0);

        void ChangeVolume(float volume, int fadeTime);
    }
}
