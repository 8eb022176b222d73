/*
 * Mutable per-reel stop settings for the sequential anticipation flow. The public fields are first
 * filled by CollectParams; later passes then rewrite PrevReelWasAnticipated and Delay.
 */
using Monosyne;
using Monosyne.Actions.Interval;

namespace BRITEVEX.Machines.Slots.Components.Actions.Stop
{
	internal class SequentialAnticipatedReelStopParams
	{
		public int Delay;
		public bool AddAccelerationFromNextReel;
		public bool ShowAnticipator;
		public bool ShowTwinkIcon;

		public bool CurrentReelHasAnticipatedIcon;
		public bool NextReelHasAnticipatedIcon;
		public bool NeedAccelerateNextReel;
		public bool PrevReelWasAnticipated;

		public AbstractIntervalAction DisableAnticipatorAction;

		public SequentialAnticipatedReelStopParams(int delay, AbstractIntervalAction disableAction)
		{
			this.Delay = delay;
			this.DisableAnticipatorAction = disableAction;
		}

		/// <summary>
		/// Sets only the two flags; the other booleans start false.
		/// </summary>
		public SequentialAnticipatedReelStopParams(int delay, bool accelerate, bool showAnticipator, AbstractIntervalAction disableAction)
			:
			this(delay, disableAction)
		{
			AddAccelerationFromNextReel = accelerate;
			ShowAnticipator = showAnticipator;
		}
	}
}
