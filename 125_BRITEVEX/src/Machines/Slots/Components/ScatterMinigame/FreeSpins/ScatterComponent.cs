/*
 * Base for slot components that run a scatter free-spins minigame. While started, it listens to
 * the state machine's Scatter ParamedEntered with the abstract ScatterParamedEntered. ShowScatter
 * opens a popup of type T, built with the subclass's scene and the minigame requestor. A completed
 * popup that carries a server response updates the current spin response for free spins and
 * resumes the state machine; in every other case an OpenArenaEvent is dispatched instead.
 */
using System;
using Core;
using Monosyne.Scene.V3;
using ReelsEngine.BaseGame.StateMachine.States;
using BRITEVEX.AutofacExtensions.Controllers;
using BRITEVEX.EventBusExtensions.Events;
using SF.Common.Controllers.Infra;
using SF.Common.UI;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Components.Balance;
using BRITEVEX.Machines.Slots.Components.Infra;
using BRITEVEX.Machines.UI;
using SF.Common.View;

namespace BRITEVEX.Machines.Slots.Components.ScatterMinigame.FreeSpins
{
	/// <summary>
	/// Base scatter with minigame.
	/// </summary>
	internal abstract class ScatterComponent : SlotComponentBase
	{
		protected readonly ScatterMinigameRequestorComponent MinigameRequestorComponent;
		protected readonly IOverlayFactory LoadingOverlayFactory;

		/// <summary>
		/// Processing of scatter's winning.
		/// </summary>
		protected abstract void ScatterParamedEntered(SpinResponseEx current, SpinResponseEx previous);

		/// <summary>
		/// Creates scene for showing features' chosen.
		/// </summary>
		protected abstract AbstractScatterPopupScene CreatePopupScene();

		protected ScatterComponent(ScatterMinigameRequestorComponent minigameRequestorComponent,
		                          IOverlayFactory loadingOverlayFactory)
		{
			MinigameRequestorComponent = minigameRequestorComponent;
			LoadingOverlayFactory = loadingOverlayFactory;
		}

		protected override void OnStart()
		{
			StateMachine.Scatter.ParamedEntered += ScatterParamedEntered;
		}

		protected override void OnStop()
		{
			StateMachine.Scatter.ParamedEntered -= ScatterParamedEntered;
		}

		/// <summary>
		/// Being async void, this returns to its caller at the first await and hands no exception
		/// back to it. The view context is set before the popup is created.
		/// </summary>
		protected virtual async void ShowScatter<T>(SpinResponseEx current) where T : ScatterFreeSpinPopup
		{
			SetViewContext(GameViewContext);
			OperationResult<ScatterFreeSpinPopupResult> result = await this.CreateAndShowPopup<ScatterFreeSpinPopupResult, AbstractNode>(
				LoadingOverlayFactory,
				() =>
					MachinesUIFactory.CreateAndInitialize<T>()
						.WithScene(CreatePopupScene())
						.WithParameters(MinigameRequestorComponent));

			// A popup that did not complete, or one with a null result or a null response (for
			// example when the request returned nothing), takes the else branch, where the state
			// machine is not resumed.
			if (result.IsCompleted && result.Result != null && result.Result.Response != null)
			{
				ProcessResult(current, result);
			}
			else
			{
				DispatchBubblingEvent(OpenArenaEvent.Default);
			}
		}

		/// <summary>
		/// Changes the spin response in place: free spins are marked as beginning and not a gift,
		/// and the scatter flag is cleared. The state machine is resumed before the free-spin event
		/// and the spin event are dispatched.
		/// </summary>
		protected virtual void ProcessResult(SpinResponseEx currentResponse, OperationResult<ScatterFreeSpinPopupResult> result)
		{
			ScatterFreeSpinPopupResult resultResult = result.Result;

			currentResponse.FreeSpins.Count = resultResult.Response.TotalFreeSpinCount;
			currentResponse.FreeSpins.IsGift = false;
			currentResponse.FreeSpins.IsBegin = true;
			currentResponse.IsScatter = false;
			currentResponse.FreeSpinsMultiplier = resultResult.Response.WinFreeSpinsMultiplier;

			StateMachine.Resume();

			Parent.DispatchBubblingEvent(new Controllers.Events.OnFreeSpinEvent(resultResult.Response.WinFreeSpinsCount));
			Parent.DispatchDivingEvent(new Controllers.Events.DoSpinEvent(true));
		}
	}
}
