/*
 * Supplies the state machine event names that start and stop anticipator animations.
 */
namespace BRITEVEX.Machines.Slots.Components.ReferenceAnticipators
{
	public class AnimationNameConvention
	{
		public virtual string GetStartStateName()
		{
			return "show";
		}

		public virtual string GetStopStateName()
		{
			return "default";
		}
	}
}
