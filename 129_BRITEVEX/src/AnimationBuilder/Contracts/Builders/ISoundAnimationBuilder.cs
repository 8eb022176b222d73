/*
 * Fluent sound steps: play, optionally waiting for the end, stop, or subscribe a sound button.
 */
namespace BRITEVEX.AnimationBuilder.Contracts.Builders
{
	public interface ISoundAnimationBuilder
	{
		IAnimationBuilder PlaySound(string objectId, bool waitForSoundEnd = false);

		IAnimationBuilder StopSound(string objectId);

		IAnimationBuilder SubscribeSoundButton(string objectId, string upState = null, string disState = null);
    }
}
