/*
 * Builds auto-spin analytics events by turning the integer counts, the machine id and the
 * finish-reason enum into strings and passing them to the matching ES method. Each method has a
 * filter event type that defaults to "BUSINESS_MONITORING".
 */
using System.Diagnostics.CodeAnalysis;
using EventStreaming;
using BRITEVEX.Analytics.EventStreaming.Events;

namespace BRITEVEX.Machines.Events
{
	[SuppressMessage("ReSharper", "MemberCanBePrivate.Global")]
	public static class AutoSpinEvent
	{
		[SuppressMessage("ReSharper", "ExplicitCallerInfoArgument")]
		public static EventStreamEvent AutoSpinStartedEvent(int spinsSelected, int machineId, string filterEventType = "BUSINESS_MONITORING")
		{
			return ES.AutoSpinStartedEvent(machineId.ToString(), spinsSelected.ToString(), filterEventType);
		}

		[SuppressMessage("ReSharper", "ExplicitCallerInfoArgument")]
		public static EventStreamEvent AutoSpinEndedEvent(int spinsSelected, int spinsDone, AutoSpinsFinishReason spinsFinishReason, int machineId, string filterEventType = "BUSINESS_MONITORING")
		{
			// The argument order changes here: the machine id goes first, and the filter type
			// comes before spins done and the reason. The reason text is the enum member name
			// given by ToString.
			return ES.AutoSpinEndedEvent(machineId.ToString(), spinsSelected.ToString(), filterEventType, spinsDone.ToString(), spinsFinishReason.ToString());
		}

		[SuppressMessage("ReSharper", "ExplicitCallerInfoArgument")]
		public static EventStreamEvent AtLeastHalfAutoSpinsSpinned(int spinsSelected, int spinsDone, AutoSpinsFinishReason finishReason, int machineId, string filterEventType = "BUSINESS_MONITORING")
		{
			return ES.AtLeastHalfAutoSpinSpinnedEvent(machineId.ToString(), spinsSelected.ToString(), filterEventType, spinsDone.ToString(), finishReason.ToString());
		}
	}
}
