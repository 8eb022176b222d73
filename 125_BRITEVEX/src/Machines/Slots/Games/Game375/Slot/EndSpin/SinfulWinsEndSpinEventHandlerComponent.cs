/*
 * An end-spin handler that stores the FeaturesEventDto from each FeatureBuilderEvent and uses it
 * to decide whether panels are re-enabled after a spin. EnablePanels reads that dto, so the event
 * must arrive first. DisablePanels is overridden to do nothing.
 */
using Core.Controllers.Infra.Events;
using BRITEVEX.EventAggregator;
using BRITEVEX.Machines.Slots.Components.Composite;
using BRITEVEX.Machines.Slots.Games.Common.Commands.Predicates;
using BRITEVEX.Machines.Slots.Games.Common.Features.Dto.Respin;
using BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent;
using Monosyne;
using BRITEVEX.Machines.Slots.Games.Common.Features.Dto.ReelsJackpot;

namespace BRITEVEX.Machines.Slots.Games.Game375.Slot.EndSpin
{
    class SinfulWinsEndSpinEventHandlerComponent : PostponedCompositeEventHandlerComponent
    {
		private FeaturesEventDto _featuresEventDto;

		public SinfulWinsEndSpinEventHandlerComponent(ComponentFactory componentContext,
			MachinesEventAggregator eventAggregator,
			Game game, PostponedConditionComponent conditionSource) :
			base(componentContext, eventAggregator, game, conditionSource)
		{ }

		protected override bool HandleEvent(IEvent e)
		{
			if (e is FeatureBuilderEvent)
			{
				_featuresEventDto = ((FeatureBuilderEvent)e).FeaturesEventDto;
				return false;
			}

			return base.HandleEvent(e);
		}

		protected override void EnablePanels()
		{
            var respinFeatureBuilderInfo = _featuresEventDto.GetFeatureBuilderInfo("Respin");
            var respinModel = (RespinFeatureModelDto)respinFeatureBuilderInfo.FeatureModelDto;

            var reelsJackpotIsCollectedCommand = new CheckIfCollectedJackpotExistsCommand(_featuresEventDto.GetFeatureBuilderInfo("Reels Jackpot"));
            reelsJackpotIsCollectedCommand.Execute();

			// The two middle clauses reduce to "not autospins and free spins not beginning",
			// because !(A && !B) && !B equals !A && !B. Panels are therefore enabled only when no
			// jackpot was collected, autospins are off, free spins are not starting, and no
			// available respin holds stuck reels.
			if (!reelsJackpotIsCollectedCommand.Result &&
                (!(GameEnvironment.SlotState.IsAutospins && !StateMachine.Scatter.CurrentResponse.FreeSpins.IsBegin) &&
				!(StateMachine.Scatter.CurrentResponse.FreeSpins.IsBegin) &&
                !(respinFeatureBuilderInfo.IsAvailable && respinModel.StickedReels.Length != 0)))
			{
				base.EnablePanels();
			}
		}

		protected override void DisablePanels()
		{
		}
	}
}
