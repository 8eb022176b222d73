/*
 * Maps feature types to their text names and back through one ordered list of type–name pairs.
 * Both lookups scan the list and take the first match, so with duplicate entries the earlier pair
 * wins. A missing name gives (FeaturesType)0 and a missing type gives an empty string; neither
 * throws. The shared default instance is built from CommonConstants.FeatureType.TypeMap, and the
 * list is held by reference, not copied.
 */
using System.Collections.Generic;
using BRITEVEX.GameNRE.Model;
using BRITEVEX.Machines.Slots.Games.Common;

namespace BRITEVEX.Machines.Networking.Model
{
	public interface IFeatureTypeConverter
	{
		FeaturesType ConvertToFeaturesType(string textType);

		string ConvertToTextType(FeaturesType featuresType);
	}

	public class FeatureTypeConverter : IFeatureTypeConverter
	{
		private readonly List<KeyValuePair<FeaturesType, string>> _typeCorrespondences;

		public FeatureTypeConverter(List<KeyValuePair<FeaturesType, string>> typeCorrespondences)
		{
			_typeCorrespondences = typeCorrespondences;
		}

		public FeaturesType ConvertToFeaturesType(string textType)
		{
			var featuresType = (FeaturesType)0;

			for (var i = 0; i < _typeCorrespondences.Count; i++)
			{
				if (_typeCorrespondences[i].Value == textType)
				{
					featuresType = _typeCorrespondences[i].Key;
					break;
				}
			}

			return featuresType;
		}

		public string ConvertToTextType(FeaturesType featuresType)
		{
			string textType = string.Empty;

			for (var i = 0; i < _typeCorrespondences.Count; i++)
			{
				if (_typeCorrespondences[i].Key == featuresType)
				{
					textType = _typeCorrespondences[i].Value;
					break;
				}
			}

			return textType;
		}

		public static IFeatureTypeConverter DefaultFeatureTypeConverter = new FeatureTypeConverter(CommonConstants.FeatureType.TypeMap);
	}
}
