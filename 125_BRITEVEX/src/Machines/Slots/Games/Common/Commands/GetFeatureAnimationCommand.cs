/*
 * Picks the animation for one feature and animation set from the features DTO when that feature is
 * available, and otherwise returns a fallback action.
 */
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using BRITEVEX.Machines.Slots.Games.Common.Commands.Base;
using BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent;

namespace BRITEVEX.Machines.Slots.Games.Common.Commands
{
	public class GetFeatureAnimationCommand : ICommandWithResult<AbstractIntervalAction>
	{
		private readonly FeaturesEventDto _featuresEventDto;
		private readonly string _featureAnimationSetId;
		private readonly string _featureId;
		private readonly AbstractIntervalAction _baseAction;

		public GetFeatureAnimationCommand(FeaturesEventDto featuresEventDto, string featureId, string featureAnimationSetId, AbstractIntervalAction baseAction = null)
		{
			_featuresEventDto = featuresEventDto;
			_featureAnimationSetId = featureAnimationSetId;
			_featureId = featureId;
			// With no fallback given, an EmptyIntervalAction of duration 0 is used, so Result is
			// never null on the unavailable path.
			_baseAction = baseAction ?? new EmptyIntervalAction(0);
		}

		public void Execute()
		{
			var featureInfo = _featuresEventDto.GetFeatureBuilderInfo(_featureId);

			// Availability is checked on each Execute, so the same command can return different
			// results as the feature state changes.
			if(featureInfo.IsAvailable)
			{
				Result = _featuresEventDto.GetAnimationById(_featureId, _featureAnimationSetId);
			}
			else
			{
				Result = _baseAction;
			}
		}

		public AbstractIntervalAction Result { get; private set; }
	}
}
