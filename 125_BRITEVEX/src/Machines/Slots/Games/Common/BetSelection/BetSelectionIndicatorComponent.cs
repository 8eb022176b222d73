/*
 * Drives the bet-selection popup button on the panel found under the id "plank" in the root scene.
 * OnInitialize looks up the panel and its "btn_popup" button, OnStart subscribes to button touches
 * and slot-state spin events, and OnStop removes the same handlers. IsBtnPopupActive tracks
 * whether the button is enabled, so the "up" and "dis" state-machine events are posted only when
 * that state changes. A reels-action start disables the button, and stopping free spins or
 * autospins, or an "EnableInfoButtonId" event, enables it again. General free spins switch the
 * panel to its "fs" state and back to "default".
 */
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Components;
using BRITEVEX.Machines.Slots.Games.Common.Commands;
using BRITEVEX.SlotEventDispatcher;
using Core.Controllers.Infra.Events;
using BRITEVEX.Machines.Slots.Games.Common.ReelActions;

namespace BRITEVEX.Machines.Slots.Games.Common.BetSelection
{
	internal class BetSelectionIndicatorComponent : SlotComponentBase
	{
		#region Private fields

		private ButtonNode _buttonPopup;

		#endregion

		#region Protected fields

		protected ControlNode BetSelectionIndicatorPanel;
		protected bool IsBtnPopupActive;

		#endregion

		#region Overrided methods

		protected override void OnInitialize()
		{
			base.OnInitialize();

			// Starts as true, so the first reel start posts "dis", while an enable request before
			// any disable posts nothing.
			IsBtnPopupActive = true;

			BetSelectionIndicatorPanel = GameEnvironment.RootScene.BfSearch<ControlNode>("plank");
			_buttonPopup = BetSelectionIndicatorPanel.FindById<ButtonNode>("btn_popup");
		}

		protected override void OnStart()
		{
			base.OnStart();
			_buttonPopup.TouchEvent += OnPopupButtonClicked;

			GameEnvironment.SlotState.StopFreeSpins += EnableBtnPopupOnOnStopFreeSpins;
			GameEnvironment.SlotState.StartGeneralFreeSpins += OnStartFreeSpins;
			GameEnvironment.SlotState.StopGeneralFreeSpins += OnStopFreeSpins;
			GameEnvironment.SlotState.StopAutospins += EnableBtnPopupOnStopRegularReels;
		}

		protected override void OnStop()
		{
			_buttonPopup.TouchEvent -= OnPopupButtonClicked;

			GameEnvironment.SlotState.StopFreeSpins -= EnableBtnPopupOnOnStopFreeSpins;
			GameEnvironment.SlotState.StartGeneralFreeSpins -= OnStartFreeSpins;
			GameEnvironment.SlotState.StopGeneralFreeSpins -= OnStopFreeSpins;
			GameEnvironment.SlotState.StopAutospins -= EnableBtnPopupOnStopRegularReels;
			base.OnStop();
		}

		#endregion

		#region Handlers

		protected void EnableBtnPopupOnStopRegularReels()
		{
			// The button stays disabled while the next spin is a free spin or autospins continue,
			// so it comes back only when the player is idle between regular spins.
			if (!CurrentResponse.Spin.NextSpinWillBeFreeSpin && !GameEnvironment.SlotState.IsAutospins)
			{
				EnableButtonPopup();
			}
		}

		private void EnableBtnPopupOnOnStopFreeSpins(SpinResponseEx spinResponseEx)
		{
			EnableButtonPopup();
		}

		private void EnableButtonPopup()
		{
			// The guard keeps repeated enable calls from re-posting "up" to a button that is
			// already enabled.
			if (!IsBtnPopupActive)
			{
				_buttonPopup.PostStateMachineEvent("up");
				IsBtnPopupActive = true;
			}
		}

		private void DisableButtonPopup()
		{
			if (IsBtnPopupActive)
			{
				_buttonPopup.PostStateMachineEvent("dis");
				IsBtnPopupActive = false;
			}
		}

		protected virtual void OnPopupButtonClicked(WidgetNode button, Monosyne.Events.AbstractTouchEvent e)
		{
			// Only the release part of a touch counts, and a release on a disabled button
			// dispatches nothing.
			if (e is Monosyne.Events.UpEvent)
			{
				if (IsBtnPopupActive)
				{
					new DispatchEventCommand(GameEnvironment.SlotEventDispatcher, new SimpleEventWithId("ShowStartBetChoosePopupEvent")).Execute();
				}
			}
		}

		private void OnStartFreeSpins(SpinResponseEx obj)
		{
			BetSelectionIndicatorPanel.PostStateMachineEvent("fs");
		}

		private void OnStopFreeSpins(SpinResponseEx obj)
		{
			BetSelectionIndicatorPanel.PostStateMachineEvent("default");
		}

		protected override bool HandleEvent(IEvent e)
		{
			// Treated like the end of a regular spin, so the same free-spin and autospin checks
			// decide whether the button is enabled.
			if (SimpleEventWithId.IsSimpleEvent(e, "EnableInfoButtonId"))
			{
				EnableBtnPopupOnStopRegularReels();
				return false;
			}

			if (e is ReelsActionStartEvent)
			{
				DisableButtonPopup();
				return false;
			}

			// Events this component does not recognise are passed to the base handler.
			return base.HandleEvent(e);
		}

		#endregion
	}
}
