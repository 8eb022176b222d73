/*
 * Accepts a features response only when the response is not null and its features array is not
 * empty.
 */
using SF.Common.Validation;
using BRITEVEX.FeaturesManagement.API.Dto;

namespace BRITEVEX.FeaturesManagement.Service.DataValidator
{
	public class FeaturesManagementDataValidator : IFeaturesManagementDataValidator
	{
		public bool Validate(FeaturesDto dto)
		{
			return ValidationRules.CheckNotNull(dto) &&
			       ValidationRules.CheckArrayNotEmpty(dto.features);
		}
	}
}
