/*
 * Extends the feature-message detector so that a remote bonus game already pending at slot start
 * is reported. On initialization it looks for a REMOTE_BONUS_GAME feature state in the start
 * response. If one is found, it raises a detection with that state's external game uid and type.
 * Spin responses are then scanned the same way as in the parent.
 */
using System;
using System.Linq;
using Core.Controllers.Infra.Events;
using BRITEVEX.GameNRE.Model;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Components.BonusGame.Contracts;
using BRITEVEX.Machines.Slots.Games.Common.SlotState.Events;
using BonusGame.Api.Model.Dto;

namespace BRITEVEX.Machines.Slots.Components.BonusGame.Detectors
{
	public class RemoteBonusGameDetectorComponent : BonusGameFeatureMessageDetectorComponent
	{
		protected override void OnInitialize()
		{
			base.OnInitialize();
			var remoteBonusGameFeatureState = StartGameResponse.FeatureStates
				.ByFeatureType("REMOTE_BONUS_GAME").FirstOrDefault();
			// With no such feature state, nothing is raised at start.
			if (remoteBonusGameFeatureState != null)
			{
				var gameUid = remoteBonusGameFeatureState.GetFeatureStateValue("EXTERNAL_GAME_UID", Convert.ToString);
				var gameType = remoteBonusGameFeatureState.GetFeatureStateValue("EXTERNAL_GAME_TYPE", Convert.ToString);
				HandleBonusGame(new BonusGameData(gameUid, 0, gameType));
			}
		}

		protected override bool HandleEvent(IEvent e)
		{
			var slotStateEvent = e as SlotStateBaseEvent;
			if (slotStateEvent != null && slotStateEvent.Id == "MakeRequestExitedEvent")
			{
				OnMakeRequestExited(slotStateEvent.CurrentResponse);
				// Handled here without reaching the parent's handler; detection still uses the
				// shared DetectBonusGameIfAvailable.
				return false;
			}
			return base.HandleEvent(e);
		}

		private void OnMakeRequestExited(SpinResponseEx currentResponse)
		{
			DetectBonusGameIfAvailable(currentResponse);
		}
	}
}
