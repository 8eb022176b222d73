/*
 * Builds the super-stack animation as a parallel action. When the Super Stack Feature is
 * available, it adds a series of a delay, the Anim Set animation and then the End Set animation.
 * Otherwise nothing is added to the builder.
 */
using Monosyne.Scene.V3;
using BRITEVEX.Machines.Slots.Games.Common.Features.Builders.IconsAnimation;
using BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent;
using BRITEVEX.Machines.Slots.Games.Common.Actions.Builders;
using BRITEVEX.AnimationActions;

namespace BRITEVEX.Machines.Games.Game480.Slot.SuperStack
{
	class CashSquadSuperStackAnimationBuilder : IAnimationBuilderBase
	{
		/// <summary>
		/// This is the length passed to DelayAction before Anim Set begins.
		/// </summary>
		const int DelayForWaitHideFeatureAnim = 200;

		public Monosyne.Actions.Interval.AbstractIntervalAction GetFeatureAnimation ( BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent.FeaturesEventDto featuresEventDto )
		{
			var builder = CompositeActionBuilder.CreateParallelActionBuilder(featuresEventDto);

			if(featuresEventDto.IsFeatureAvailable("Super Stack Feature"))
			{
				builder.Add(
					new Monosyne.Actions.SeriesAction(
										new BRITEVEX.AnimationActions.DelayAction(DelayForWaitHideFeatureAnim),
										featuresEventDto.GetAnimationById("Super Stack Feature", "Anim Set"),
										featuresEventDto.GetAnimationById("Super Stack Feature", "End Set")
					)
				);
			}

			return builder.Build();
		}
	}
}
