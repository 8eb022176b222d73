/*
 * Discards every log message, for when no log output is wanted.
 */
namespace BRITEVEX.AnimationPlayer.Implementations
{
    using BRITEVEX.AnimationPlayer.Contracts;

    public class EmptyAnimationPlayerLogger : IAnimationPlayerLogger
    {
        public void Log(string logText)
        {}

        public void LogChannel(string logText, string channelId)
        {}
    }
}
