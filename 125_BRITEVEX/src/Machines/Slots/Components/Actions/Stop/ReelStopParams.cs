/*
 * Holds a reel's stop delay, acceleration and anticipator flags, and the action run after it;
 * values are fixed at construction, and the two-argument constructor leaves both flags false.
 */
using Monosyne.Actions.Interval;

namespace BRITEVEX.Machines.Slots.Components.Actions.Stop
{
	public class ReelStopParams
	{
		public int Delay { get; private set; }
		public bool AddAccelerationFromNextReel { get; private set; }
		public bool ShowAnticipator { get; private set; }

		public AbstractIntervalAction DisableAnticipatorAction { get; private set; }

		public ReelStopParams(int delay, AbstractIntervalAction disableAction)
		{
			Delay = delay;
			DisableAnticipatorAction = disableAction;
		}

		public ReelStopParams(int delay, bool accelerate, bool showAnticipator, AbstractIntervalAction disableAction)
			:
			this(delay, disableAction)
		{
			AddAccelerationFromNextReel = accelerate;
			ShowAnticipator = showAnticipator;
		}
	}
}
