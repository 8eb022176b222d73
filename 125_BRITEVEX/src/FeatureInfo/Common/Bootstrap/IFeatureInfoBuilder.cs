/*
 * Builds a PresentationRoot from an IFeatureInfoContext.
 */
using BRITEVEX.FeatureInfo.API.Context;
using BRITEVEX.Viper;

namespace BRITEVEX.FeatureInfo.Common.Bootstrap
{
	public interface IFeatureInfoBuilder
	{
		PresentationRoot Build(IFeatureInfoContext context);
	}
}
