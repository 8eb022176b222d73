/*
 * Lobby data: a raw ttl value plus world config and asset ids.
 */
using SF.Common.Dto;

namespace BRITEVEX.Saga.Dto
{
	public class SagaLobbyInfoDto : IDto
	{
		public long ttl;
		public string worldConfigId;
		public string assetId;
	}
}
