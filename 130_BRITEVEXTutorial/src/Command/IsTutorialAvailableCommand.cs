/*
 * Decides whether one tutorial type is available. The Tutorial feature must be enabled for the
 * segment, every common rule must accept the type, and every rule specific to that type must pass.
 * All() stops at the first rejecting rule and returns true on an empty set, so a type with no
 * rules is available once the feature is on.
 */
using System.Linq;
using BRITEVEX.Segmentation.API;
using BRITEVEX.Tutorial.Api.Command;
using BRITEVEX.Tutorial.RulesConfig;

namespace BRITEVEX.Tutorial.Command
{
	internal class IsTutorialAvailableCommand : IIsTutorialAvailableCommand
	{
		private readonly IFeatureProvider _featureProvider;
		private readonly ITutorialRulesStorage _rulesStorage;

		public IsTutorialAvailableCommand(IFeatureProvider featureProvider, ITutorialRulesStorage rulesStorage)
		{
			_featureProvider = featureProvider;
			_rulesStorage = rulesStorage;
		}

		public bool Execute(string tutorialType)
		{
			return _featureProvider.IsSegmentIdEnabled(GameFeature.Tutorial) &&
				IsTutorialAvailable(tutorialType);
		}

		private bool IsTutorialAvailable(string tutorialType)
		{
			return _rulesStorage.GetCommonRules().All(r => r.IsAvailable(tutorialType)) &&
				_rulesStorage.GetSpecificRules(tutorialType).All(r => r.IsAvailable());
		}
	}
}
