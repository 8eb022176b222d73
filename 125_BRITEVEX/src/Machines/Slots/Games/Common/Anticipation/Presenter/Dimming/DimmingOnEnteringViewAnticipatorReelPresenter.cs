/*
 * Dims reels when a reel appears in view: only the ReelAppear trigger runs the shared dimming
 * check from the base class.
 */
using EventBus;
using Monosyne.Actions.Interval;
using BRITEVEX.Machines.Slots.Games.Common.Anticipation.Component;
using BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent;
using System;

namespace BRITEVEX.Machines.Slots.Games.Common.Anticipation.Presenter.Dimming
{
	public class DimmingOnEnteringViewAnticipatorReelPresenter : DimmingAnticipatorPresenterBase
	{
		public DimmingOnEnteringViewAnticipatorReelPresenter(int[] anticipatorsIds = null) : base(anticipatorsIds)
		{
		}

		public override AbstractIntervalAction EachReelAnim(int gameFieldIndex, int stoppedReelIndex, IFeatureBuilderViewInfo featureBuilderViewInfo, IActionFeatureContext actionFeatureContext,
			ReelEventTrigger reelEventTrigger, IEventBusPublisher eventBusPublisher)
		{
			// ReelBounce and ReelStoped give an empty action. Any other trigger, such as
			// ReelDirectionChange, throws ArgumentException, so this presenter must only be wired
			// to these three.
			switch (reelEventTrigger)
			{
				case ReelEventTrigger.ReelBounce:
				case ReelEventTrigger.ReelStoped:
					{
						return new EmptyIntervalAction();
					}
				case ReelEventTrigger.ReelAppear:
					{
						return EachReelAnimInternal(gameFieldIndex, stoppedReelIndex, featureBuilderViewInfo, actionFeatureContext, eventBusPublisher);
					}
				default:
					throw new ArgumentException("Incorrect ReelEventTrigger. Please configure it properly");
			}
		}
	}
}
