/*
 * Shows the wheel scatter popup whenever the state machine enters its Scatter state, and turns the
 * popup's result into the next state change. The handler is hooked in OnStart and unhooked in
 * OnStop, and the popup gets the requestor and this component's stop token. Errors and popups that
 * did not complete resume the state machine. Free-spin rewards restart it with the updated
 * response, and a bonus game is started by a bubbling event.
 */
using System;
using Core;
using Monosyne.Scene.V3;
using ReelsEngine.BaseGame.StateMachine.States;
using SF.Common.View;
using BRITEVEX.AutofacExtensions.Controllers;
using BRITEVEX.Machines.Controllers.Events;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Settings;
using BRITEVEX.Machines.Slots.Components;
using BRITEVEX.Machines.Slots.Components.Promotions;
using BRITEVEX.Machines.Slots.Games.Common.ExtendedStateMachine.Component;
using Core.Controllers.Infra.Events;
using SF.Common.UI;

namespace BRITEVEX.Machines.Slots.Games.Common
{
	internal class WheelScatterBonusPopupComponent : SlotComponentBase
	{
		private readonly IOverlayFactory _loadingOverlayFactory;
		private readonly ScatterMinigameRequestorComponent _minigameRequestorComponent;
		private readonly IPromotionEnabledProvider _promotionEnabledProvider;
		private readonly MachinePopupSharingSettings _machinePopupSharingSettings;

		public WheelScatterBonusPopupComponent(
			IOverlayFactory loadingOverlayFactory,
			ScatterMinigameRequestorComponent minigameRequestorComponent,
			PromotionsRepositoryComponent promotionsRepositoryComponent,
			MachinePopupSharingSettings machinePopupSharingSettings)
		{
			_loadingOverlayFactory = loadingOverlayFactory;
			_minigameRequestorComponent = minigameRequestorComponent;
			_promotionEnabledProvider = promotionsRepositoryComponent;
			_machinePopupSharingSettings = machinePopupSharingSettings;
		}

		protected override void OnInitialize()
		{
			SetViewContext(GameViewContext);
		}

		protected override void OnStart()
		{
			StateMachine.Scatter.ParamedEntered += ShowPopup;
		}

		protected override void OnStop()
		{
			StateMachine.Scatter.ParamedEntered -= ShowPopup;
		}

		protected virtual WheelScatterBonusPopup GetScatterPopup()
		{
			return MachinesUIFactory.CreateAndInitialize<WheelScatterBonusPopup>();
		}

		private async void ShowPopup(SpinResponseEx current, SpinResponseEx previous)
		{
			var result = await this.CreateAndShowPopup(
				_loadingOverlayFactory,
				() => GetScatterPopup().WithRequestor(_minigameRequestorComponent).WithStopToken(StopToken),
				null,
				SF.Common.UI.ViewContext.ShowingBehaviors<AbstractNode>.DefaultShowingBehavior());

			// Without a completed result the state machine simply resumes.
			if (result.IsCompleted)
			{
				switch (result.Result.Type)
				{
					case ScatterPopupResultType.Error:
					{
						StateMachine.Resume();
						break;
					}
					case ScatterPopupResultType.RegularFreespins:
					case ScatterPopupResultType.WildReelsFreespins:
					{
						// Adds to any free spins already on the response, so a response with 5
						// free spins and a 10-spin reward starts with 15, marked as beginning and
						// not a gift.
						current.FreeSpinModeId = result.Result.FreespinModeId;
						current.FreeSpins.Count += result.Result.FeaturesCount;
						current.FreeSpins.IsBegin = true;
						current.FreeSpins.IsGift = false;
						StateMachine.DoStart(current);
						break;
					}
					case ScatterPopupResultType.BonusGame:
					{
						var context = new BonusPreloaderContext(
							_promotionEnabledProvider,
							_machinePopupSharingSettings,
							-1);
						
						// The bonus event is dispatched before any resume, and during free spins
						// the state machine is not resumed here.
						DispatchBubblingEvent(new BonusGameStartEvent(context, true));

						if (!GameEnvironment.SlotState.IsFreespins)
						{
							StateMachine.Resume();
						}
						break;
					}
					default:
						// Result types other than the four handled ones throw.
						throw new ArgumentOutOfRangeException();
				}
			}
			else
			{
				StateMachine.Resume();
			}
		}
	}
}
