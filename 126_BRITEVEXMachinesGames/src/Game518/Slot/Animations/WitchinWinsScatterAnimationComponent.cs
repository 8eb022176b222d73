/*
 * Extends the data-driven scatter animation with mega win popup handling and a scatter animation
 * for responses that lead to free spins. Before general win lines, if the mega win component
 * allows a popup, the code publishes a show request and then waits until a MegaWinShownEvent skips
 * the wait or the configured timeout runs out. HandleEvent provides the skip. During win lines,
 * when the next spin will be a free spin, scatter icons that sit on line-win positions animate in
 * parallel with one icon sound. AddConfiguration must be called before these builders run.
 */
namespace BRITEVEX.Machines.Games.Game518.Slot.Animations
{
	using System.Collections.Generic;
	using System.Linq;
	// using Machines.SlotEngine.Core.Components; (a namespace the program does not hold; nothing of it is used here)
	using Monosyne.Actions;
	using Monosyne.Actions.Interval;
	using Monosyne.Scene.V3;
	using global::ReelsEngine;
	using global::ReelsEngine.BaseGame;
	using BRITEVEX.GameNRE.Model;
	using BRITEVEX.Machines.Controllers.Events;
	using BRITEVEX.Machines.Slots;
	using BRITEVEX.Machines.Slots.Components.Actions.Sounds;
	using BRITEVEX.Machines.Slots.Components.DefaultReelsEngine;
	using BRITEVEX.Machines.Slots.Components.MultiEngine;
	using BRITEVEX.Machines.Slots.Components.PopupsComponents.LobbyPopups;
	using BRITEVEX.Machines.Slots.Games.Common;
	using BRITEVEX.Machines.Slots.Games.Common.Actions;
	using BRITEVEX.Machines.Slots.Games.Common.Actions.Builders;
	using BRITEVEX.Machines.Slots.Games.Common.DataDrivenAnimationComponents;
	using BRITEVEX.Machines.Slots.Games.Common.Features.Dto.Icons;
	using BRITEVEX.Machines.Slots.Games.Common.ReelActions;
	using BRITEVEX.Machines.Networking.Model;
	using BRITEVEX.Shared.Common;
	using global::EventBus;
	using global::EventBus.Extensions;

	public class WitchinWinsScatterAnimationComponent : DataDrivenScatterAnimationComponent
	{
		private readonly DefaultMultiEngineReelEngineComponent _reelEngineComponent;

		private readonly IEventBusService _eventBusService;

		private readonly EventBasedMegaWinPopupComponent _megaWinComponent;

		/// <summary>
		/// Replaced each time a popup is scheduled and never cleared, so a later MegaWinShownEvent
		/// sets Skip on the most recently created wait.
		/// </summary>
		private global::ReelsEngine.BaseGame.WaitAction _waitMegaWinPopupCloseAction;

		private ISlotComponents518Configuration _configuration;

		public WitchinWinsScatterAnimationComponent(MachinesEventAggregator machinesEventAggregator,
			ReelsAnimationBuilderComponent reelsAnimationBuilderComponent,
			DefaultMultiEngineReelEngineComponent reelEngineComponent,
			IEventBusService eventBusService,
			EventBasedMegaWinPopupComponent megaWinComponent)
			: base(machinesEventAggregator, reelsAnimationBuilderComponent, null)
		{
			_reelEngineComponent = reelEngineComponent;
			_eventBusService = eventBusService;
			_megaWinComponent = megaWinComponent;
		}

		public void AddConfiguration(ISlotComponents518Configuration configuration)
		{
			_configuration = configuration;
		}

		protected override AbstractIntervalAction GetFeatureAnimationBeforeGeneralWinLines()
		{
			var actionBuilder = SeriesActionBuilder.CreateActionBuilder();
			if (_megaWinComponent.CanShowPopup(CurrentResponse, PreviousResponse))
			{
				// The configured timeout bounds the wait in case the shown event never arrives.
				_waitMegaWinPopupCloseAction = new WaitWithTimeoutAction(_configuration.TimeoutMegaWinPopup);
				actionBuilder.Add(new FuncIntervalAction(() => _eventBusService.PublishSimple("MegaWinPopup", "ShowPostponedMegaWinPopupEvent"), true));
				actionBuilder.Add(_waitMegaWinPopupCloseAction);
			}

			// The base animation always follows, whether or not the popup wait was added.
			actionBuilder.Add(base.GetFeatureAnimationBeforeGeneralWinLines());

			return actionBuilder.Build();
		}

		protected override bool HandleEvent(Core.Controllers.Infra.Events.IEvent e)
		{
			if (e is MegaWinShownEvent && _waitMegaWinPopupCloseAction != null)
			{
				_waitMegaWinPopupCloseAction.Skip = true;
			}

			return base.HandleEvent(e);
		}

		protected override AbstractIntervalAction GetFeatureAnimationDuringGeneralWinLines()
		{
			if (CurrentResponse.Spin.NextSpinWillBeFreeSpin)
			{
				// Only the first reel engine is used, both for the icon sound and for every
				// scatter animation.
				var reelEngine = _reelEngineComponent.ReelEngines[0];
				var iconSound = reelEngine.IconModel.GetIconSound(13);
				// Creates one animation action per matching icon, and the parallel builder starts
				// all of them together with the sound.
				var animationStartScatterActions = GetIconsFromWinLinesById(CurrentResponse, _configuration.ScatterIcons.ToArray())
					.Select(scatterIconInfo => new PlayIconAnimationAction(reelEngine, scatterIconInfo, string.Empty))
					.ToArray();

				var builder = ParallelActionBuilder.CreateActionBuilder();

				builder
					.AddActions(animationStartScatterActions)
					.AddAction(new PlaySoundAction(iconSound));

				return builder.Build();
			}

			return base.GetFeatureAnimationDuringGeneralWinLines();
		}

		private static IReadOnlyList<ReelLinePositionIconInfo> GetIconsFromWinLinesById(SpinResponseEx response, int[] targetIconIds)
		{
			// Collects the positions of every line-type win combination and removes duplicates.
			// For example, combinations at {1,4} and {4,7} give {1,4,7}. The method then keeps the
			// icons whose id is among the targets and whose position is in that set.
			var uniqueIconPosition = response.FeaturesTrigger.ByWinType(FeaturesType.Lines)
				.GetCombinationValues()
				.SelectMany(c => c.positions)
				.Distinct()
				.ToList();

			return response.Icons
				.Where(i => targetIconIds.Contains(i.IconId) && uniqueIconPosition.Contains(i.Position))
				.ToArray();
		}
	}
}
