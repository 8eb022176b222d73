/*
 * Creates sound actions: play, by default without waiting for the end, stop, or subscribe a sound
 * button with optional upState and disState names.
 */
using Monosyne.Actions.Interval;

namespace BRITEVEX.AnimationBuilder.Contracts.ActionFactories
{
	public interface ISoundActionFactory
	{
		AbstractIntervalAction CreatePlaySoundAction(string objectId, bool waitForSoundEnd = false);

		AbstractIntervalAction CreateStopSoundAction(string objectId);

		AbstractIntervalAction CreateSubscribeSoundButtonAction(string objectId, string upState = null, string disState = null);
	}
}
