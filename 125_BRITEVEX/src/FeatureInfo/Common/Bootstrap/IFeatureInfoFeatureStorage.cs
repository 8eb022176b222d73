/*
 * Holds one PresentationRoot in a settable Feature property, so a root can be stored and read
 * back.
 */
using BRITEVEX.Viper;

namespace BRITEVEX.FeatureInfo.Common.Bootstrap
{
	public interface IFeatureInfoFeatureStorage
	{
		PresentationRoot Feature { get; set; }
	}
}
