/*
 * Immutable summary of one island in the world list: points, entry type, id, bundles, ids of
 * linked islands, status, expiration, and the Index that neighbor and last-island lookups sort by.
 */
using System;
using Core.Utils;
using BRITEVEX.Saga.Enum;

namespace BRITEVEX.Saga.Model
{
	public class SagaIslandPreviewModel
	{
		public SagaIslandPreviewModel(SagaPointsModel pointsInfo, SagaIslandEntryType entryType,
			string islandId, string[] availableBundles, string[] links, SagaIslandStatus status, DateTime expiration,
			int index)
		{
			PointsInfo = pointsInfo;
			EntryType = entryType;
			IslandId = islandId;
			AvailableBundles = availableBundles;
			Links = links;
			Status = status;
			Expiration = expiration;
			Index = index;
		}

		public readonly SagaPointsModel PointsInfo;
		public readonly SagaIslandEntryType EntryType;
		public readonly string IslandId;
		public readonly string[] AvailableBundles;
		public readonly string[] Links;
		public readonly SagaIslandStatus Status;
		public readonly DateTime Expiration;
		public readonly int Index;

		/// <summary>
		/// Empty has Unknown entry type and status, empty arrays and zero points, so it never
		/// passes a Map, Detached or Unlocked filter; its Expiration is the UtcNow at type
		/// initialization.
		/// </summary>
		public static readonly SagaIslandPreviewModel Empty = new SagaIslandPreviewModel(new SagaPointsModel(0, 0), SagaIslandEntryType.Unknown, String.Empty, Array<string>.Empty, Array<string>.Empty, SagaIslandStatus.Unknown,DateTime.UtcNow,0);
	}
}
