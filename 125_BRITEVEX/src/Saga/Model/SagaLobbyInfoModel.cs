/*
 * Immutable lobby info: the raw ttl, world and asset ids, and an end time.
 */
using System;

namespace BRITEVEX.Saga.Model
{
	public class SagaLobbyInfoModel
	{
		public SagaLobbyInfoModel(long ttl, string worldId, string assetId, DateTime endTime)
		{
			TTL = ttl;
			WorldId = worldId;
			AssetId = assetId;
			EndTime = endTime;
		}

		public readonly long TTL;
		public readonly string WorldId;
		public readonly string AssetId;
		public readonly DateTime EndTime;

		/// <summary>
		/// Empty uses DateTime.MinValue for EndTime, while the island Empty models use UtcNow.
		/// </summary>
		public static readonly SagaLobbyInfoModel Empty = new SagaLobbyInfoModel(0, string.Empty, string.Empty, DateTime.MinValue);
	}
}
