/*
 * Takes log text, either plain or tagged with a channel id.
 */
namespace BRITEVEX.AnimationPlayer.Contracts
{
	public interface IAnimationPlayerLogger
	{
		void Log(string logText);

		void LogChannel(string logText, string channelId);
	}
}
