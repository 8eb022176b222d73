/*
 * Holds one feature's id; the models builder skips entries whose id is null or empty.
 */
using SF.Common.Dto;

namespace BRITEVEX.FeaturesManagement.API.Dto
{
	public class GameFeatureDto : IDto
	{
		public string featureId;
	}
}
