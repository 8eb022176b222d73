/*
 * Wraps the feature array carried by the server response and by pushed update messages.
 */
using SF.Common.Dto;

namespace BRITEVEX.FeaturesManagement.API.Dto
{
	public class FeaturesDto : IDto
	{
		public GameFeatureDto[] features;
	}
}
