/*
 * Raw island summary fields; entryType and status stay strings, which SagaStringToEnumConverter
 * can map to enums.
 */
using SF.Common.Dto;

namespace BRITEVEX.Saga.Dto
{
	public class SagaIslandPreviewDto : IDto
	{
		public SagaPointsDto sagaPointsInfo;
		public string entryType;
		public string islandId;
		public string[] availableBundles;
		public string[] links;
		public string status;
		public long ttl;
		public int index;
	}
}
