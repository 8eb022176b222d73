/*
 * Turns a features response into a model. A response that fails validation becomes
 * FeaturesModel.Empty. Otherwise each entry with a non-empty id becomes a GameFeatureModel, in the
 * array's order.
 */
using System.Linq;
using BRITEVEX.FeaturesManagement.API.Dto;
using BRITEVEX.FeaturesManagement.Service.DataValidator;
using BRITEVEX.FeaturesManagement.API.Model;

namespace BRITEVEX.FeaturesManagement.Service.ModelsBuilder
{
	public class FeaturesManagementModelsBuilder : IFeaturesManagementModelsBuilder
	{
		private readonly IFeaturesManagementDataValidator _dataValidator;

		public FeaturesManagementModelsBuilder(IFeaturesManagementDataValidator dataValidator)
		{
			_dataValidator = dataValidator;
		}

		public FeaturesModel Build(FeaturesDto dto)
		{
			if (!_dataValidator.Validate(dto))
			{
				return FeaturesModel.Empty;
			}

			// A valid response whose ids are all empty still yields a new model with an empty
			// list, not FeaturesModel.Empty.
			return new FeaturesModel(dto.features
				.Where(f => !string.IsNullOrEmpty(f.featureId))
				.Select(f => new GameFeatureModel(f.featureId)).ToList());
		}
	}
}
