/*
 * Gathers in one contract the six wheel callbacks that the single-method wheel interfaces each
 * declare on their own, with matching signatures.
 */
namespace BRITEVEX.AnimationActions.SectorWheelRotationAnimation.Contracts
{
	public interface IWheelBehaviorAggregator
	{
		void OnWheelInit();
		void OnWheelStart();
		void OnWheelReset();
		void OnWheelUpdate(float angle, float velocity, float timeUntilStop);
		void OnWheelDecelerationUpdate(float angle, float velocity, float timeUntilStop);
		void OnWheelStop();
	}
}
