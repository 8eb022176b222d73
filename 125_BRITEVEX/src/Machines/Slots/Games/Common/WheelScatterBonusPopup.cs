/*
 * Scatter bonus popup with a ten-sector wheel. Pressing spin asks the requestor for the minigame
 * outcome, spins the wheel to the chosen sector, plays the win animations and closes with that
 * sector's reward. The requestor and stop token must be supplied through WithRequestor and
 * WithStopToken before the button is pressed or back is used. A null response closes the popup
 * with an Error result instead of spinning.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using ContentSystem.Scenes;
using Monosyne;
using Monosyne.Content;
using Monosyne.Ext;
using Monosyne.Ext.Utils;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using SF.Common.UI;
using BRITEVEX.EventBusExtensions.Events;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Components;
using BRITEVEX.Machines.Slots.Components.Balance;
using BRITEVEX.Machines.UI;

namespace BRITEVEX.Machines.Slots.Games.Common
{
	[MachinesSceneResource("slot/popups/scatter/scene.object", SceneVersion.V3)]
	public class WheelScatterBonusPopup : PopupV3<ScatterPopupResult>
	{
		private const int SectorsCount = 10;

		private const int DegreesPerSector = 360/SectorsCount;

		private readonly ButtonNode _spinBtn;
		private ScatterMinigameRequestorComponent _requestor;
		private CancellationToken _token;

		/// <summary>
		/// Keys are wheel sector ids as sent in the chosen scatter feature, and each gives the
		/// free-spin count and reward type for that sector.
		/// </summary>
		private readonly Dictionary<int, ScatterPopupResult> _mapping = new Dictionary<int, ScatterPopupResult>()
		{
			{0, new ScatterPopupResult() {FeaturesCount = 10, Type = ScatterPopupResultType.RegularFreespins}},
			{1, new ScatterPopupResult() {FeaturesCount = 10, Type = ScatterPopupResultType.WildReelsFreespins}},
			{2, new ScatterPopupResult() {FeaturesCount = 12, Type = ScatterPopupResultType.RegularFreespins}},
			{3, new ScatterPopupResult() {FeaturesCount = 0, Type = ScatterPopupResultType.BonusGame}},
			{4, new ScatterPopupResult() {FeaturesCount = 15, Type = ScatterPopupResultType.RegularFreespins}},
			{5, new ScatterPopupResult() {FeaturesCount = 10, Type = ScatterPopupResultType.RegularFreespins}},
			{6, new ScatterPopupResult() {FeaturesCount = 15, Type = ScatterPopupResultType.WildReelsFreespins}},
			{7, new ScatterPopupResult() {FeaturesCount = 12, Type = ScatterPopupResultType.RegularFreespins}},
			{8, new ScatterPopupResult() {FeaturesCount = 25, Type = ScatterPopupResultType.RegularFreespins}},
			{9, new ScatterPopupResult() {FeaturesCount = 0, Type = ScatterPopupResultType.BonusGame}}
		};

		public WheelScatterBonusPopup(ContainerNode rootNode, IHierarchicContentManager contentManager)
			: base(rootNode, contentManager)
		{
			_spinBtn = rootNode.FindById<ButtonNode>("spin");
			_spinBtn.Clicked += OnButtonClicked;
		}

		public WheelScatterBonusPopup WithRequestor(ScatterMinigameRequestorComponent minigameRequestorComponent)
		{
			_requestor = minigameRequestorComponent;
			return this;
		}

		public WheelScatterBonusPopup WithStopToken(CancellationToken token)
		{
			_token = token;
			return this;
		}

		protected override void OnBackButton()
		{
			DispatchBackToArenaEvent();
		}

		private void DispatchBackToArenaEvent()
		{
			_requestor.DispatchBubblingEvent(OpenArenaEvent.Default);
		}

		private async void OnButtonClicked()
		{
			try
			{
				// Unhooking and disabling the button first keeps a second click from starting
				// another request.
				_spinBtn.Clicked -= OnButtonClicked;
				_spinBtn.PostStateMachineEvent("dis");
				_spinBtn.Disabled = true;

				var result = await _requestor.DoRequest(0, ScatterWinSource.FreeSpins());
				ScatterPopupResult popupResult;

				if (result != null)
				{
					// The chosen feature's Id is used as the sector and must be a key of the
					// mapping.
					var sector = result.ScatterFeatures[result.Choose].Id;
					popupResult = _mapping[sector];
					popupResult.FreespinModeId = result.FreeSpinModeId;

					await GameTimer.Wait(500, FramePulse, CancellationToken.None);

					var spinSound = _sceneObject.FindById<ControlNode>("spin_sound");
					var wheel = _sceneObject.FindById<ControlNode>("wheel");
					var centerObj = _sceneObject.FindById<ControlNode>("center");

					spinSound.PostStateMachineEvent("on");

					// The final angle is the number of sectors left to a full turn times 36
					// degrees, so sector 3 lands at 252 and sector 0 at 360.
					await wheel.RotateAsync(
						2000, 
						2000,
						4500,
						0.4f,
						(SectorsCount - sector) * DegreesPerSector
					);

					await centerObj.PostStateMachineEventAsync("win", CancellationToken.None);

					var winObject = _sceneObject.FindById<ControlNode>("win_animation");
					winObject.PostStateMachineEvent("win");

					PlayScatterPopupSound(popupResult);

					await GameTimer.Wait(3000, FramePulse, CancellationToken.None);
				}
				else
				{
					popupResult = new ScatterPopupResult() {Type = ScatterPopupResultType.Error};
				}

				// Reached after both branches, closing with either the sector reward or the Error
				// result.
				DoClose(popupResult);
			}
			catch (Exception e)
			{
				// Exceptions are swallowed only once the stop token is cancelled, so errors raised
				// after cancellation do not escape the async void handler. Any other exception is
				// rethrown.
				if (!_token.IsCancellationRequested)
				{
					throw;
				}
			}
		}

		/// <summary>
		/// Overridable; the base version plays "bonus_win_sound" only for BonusGame results.
		/// </summary>
		protected virtual void PlayScatterPopupSound(ScatterPopupResult popupResult)
		{
			if (popupResult.Type == ScatterPopupResultType.BonusGame)
			{
				var bonusWinSound = _sceneObject.FindById<ControlNode>("bonus_win_sound");
				bonusWinSound.PostStateMachineEvent("on");
			}
		}
	}
}
