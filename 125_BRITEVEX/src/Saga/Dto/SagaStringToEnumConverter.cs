/*
 * Maps type and status strings to Saga enums. Each Convert method upper-cases its input with the
 * invariant culture, looks it up in a fixed private table, and returns that enum's Unknown member
 * when no key matches. For example, "map", "Map" and "MAP" all give Map, while "ISLAND" gives
 * Unknown. A null argument throws on ToUpperInvariant before any lookup.
 */
using System.Collections.Generic;
using BRITEVEX.Saga.Enum;

namespace BRITEVEX.Saga.Dto
{
	public static class SagaStringToEnumConverter
	{
		/// <summary>
		/// Keys are upper-case because every input is normalized with ToUpperInvariant before
		/// lookup.
		/// </summary>
		private static readonly Dictionary<string, SagaIslandEntryType> IslandEntryTypes = new Dictionary<string, SagaIslandEntryType>
		{
			{"MAP", SagaIslandEntryType.Map},
			{"DETACHED", SagaIslandEntryType.Detached}
		};

		/// <summary>
		/// LOCKED is also a key in IslandStepStatuses, but the tables are separate, so the same
		/// string maps to a different enum type in each method.
		/// </summary>
		private static readonly Dictionary<string, SagaIslandStatus> IslandStatuses = new Dictionary<string, SagaIslandStatus>
		{
			{"LOCKED", SagaIslandStatus.Locked},
			{"UNLOCKED", SagaIslandStatus.Unlocked},
		};

		private static readonly Dictionary<string, SagaIslandStepStatus> IslandStepStatuses = new Dictionary<string, SagaIslandStepStatus>
		{
			{"LOCKED", SagaIslandStepStatus.Locked},
			{"COMPLETED", SagaIslandStepStatus.Completed},
			{"OPEN", SagaIslandStepStatus.Open},
			{"VISIBLE", SagaIslandStepStatus.Visible},
		};

		/// <summary>
		/// MANDATORY_PRIZE and DASH_PRIZE give the two types that SagaStepModel tests in
		/// IsMandatoryPrize and IsJackpotPrize.
		/// </summary>
		private static readonly Dictionary<string, SagaIslandStepType> IslandStepTypes = new Dictionary<string, SagaIslandStepType>
		{
			{"GATE", SagaIslandStepType.Gate},
			{"PRIZE", SagaIslandStepType.Prize},
			{"EXIT", SagaIslandStepType.Exit},
			{"MACHINE", SagaIslandStepType.Machine},
			{"MANDATORY_PRIZE", SagaIslandStepType.MandatoryPrize},
			{"DASH_PRIZE", SagaIslandStepType.DashPrize}
		};

		private static readonly Dictionary<string, SagaIslandMissionTaskStatus> MissionTaskStatuses = new Dictionary<string, SagaIslandMissionTaskStatus>
		{
			{"IN_PROGRESS", SagaIslandMissionTaskStatus.InProgress},
			{"FINISHED", SagaIslandMissionTaskStatus.Finished},
		};

		/// <summary>
		/// Result starts as Unknown, so a miss needs no else branch; ContainsKey and then the
		/// indexer look the key up twice.
		/// </summary>
		public static SagaIslandEntryType ConvertToIslandEntryType(string entryType)
		{
			var result = SagaIslandEntryType.Unknown;
			var normalizedKey = entryType.ToUpperInvariant();
			if(IslandEntryTypes.ContainsKey(normalizedKey))
			{
				result = IslandEntryTypes[normalizedKey];
			}

			return result;
		}

		public static SagaIslandStatus ConvertToIslandStatus(string islandStatus)
		{
			var result = SagaIslandStatus.Unknown;
			var normalizedKey = islandStatus.ToUpperInvariant();
			if(IslandStatuses.ContainsKey(normalizedKey))
			{
				result = IslandStatuses[normalizedKey];
			}

			return result;
		}

		public static SagaIslandStepStatus ConvertToIslandStepStatus(string stepStatus)
		{
			var result = SagaIslandStepStatus.Unknown;
			var normalizedKey = stepStatus.ToUpperInvariant();
			if(IslandStepStatuses.ContainsKey(normalizedKey))
			{
				result = IslandStepStatuses[normalizedKey];
			}

			return result;
		}

		public static SagaIslandStepType ConvertToIslandStepType(string stepType)
		{
			var result = SagaIslandStepType.Unknown;
			var normalizedKey = stepType.ToUpperInvariant();
			if(IslandStepTypes.ContainsKey(normalizedKey))
			{
				result = IslandStepTypes[normalizedKey];
			}

			return result;
		}

		/// <summary>
		/// Only IN_PROGRESS and FINISHED are recognized; any other task status, such as a
		/// misspelling, becomes Unknown.
		/// </summary>
		public static SagaIslandMissionTaskStatus ConvertToIslandMissionTaskStatus(string taskStatus)
		{
			var result = SagaIslandMissionTaskStatus.Unknown;
			var normalizedKey = taskStatus.ToUpperInvariant();
			if(MissionTaskStatuses.ContainsKey(normalizedKey))
			{
				result = MissionTaskStatuses[normalizedKey];
			}

			return result;
		}
	}
}
