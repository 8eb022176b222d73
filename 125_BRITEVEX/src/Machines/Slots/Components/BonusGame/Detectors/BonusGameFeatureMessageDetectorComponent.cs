/*
 * Detects bonus games announced in a spin response and reports each one through BonusGameDetected.
 * After a make-request-exited slot-state event, it gathers external-game infos from bonus and
 * external-game feature triggers. It then orders them with the current sorter and raises one event
 * per game. InitData can swap the sorter through the config builder and set a flag that skips
 * detection before a first respin. Subclasses can also raise detections directly through
 * HandleBonusGame.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BonusGame.Api.Model.Dto;
using Core.Controllers.Infra.Events;
using BRITEVEX.GameNRE.Model;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Components.BonusGame.Contracts;
using BRITEVEX.Machines.Slots.Components.BonusGame.Detectors.ConfigBuilder;
using BRITEVEX.Machines.Slots.Components.BonusGame.Detectors.Sorter;
using BRITEVEX.Machines.Slots.Components.BonusGame.Detectors.Sorter.Contract;
using BRITEVEX.Machines.Slots.Games.Common.SlotState.Events;

using BRITEVEX.Machines.Slots.Components.BonusGame.Detectors.ConfigBuilder;
using BRITEVEX.Machines.Slots.Components.BonusGame.Detectors.Sorter.Contract;

namespace BRITEVEX.Machines.Slots.Components.BonusGame.Detectors
{
	public class BonusGameFeatureMessageDetectorComponent : SlotComponentBase, IBonusGameDetector
	{
		/// <summary>
		/// When true, a response whose next spin will be the first respin raises no detections.
		/// </summary>
		public bool SkipBonusDetectingIfNextSpinWillBeFirstRespin;

		private IBonusGameListSorter _sorter;
		/// <summary>
		/// Starts with an empty handler so Invoke works with no subscribers.
		/// </summary>
		public event Action<BonusGameData> BonusGameDetected = a => { };

		public BonusGameFeatureMessageDetectorComponent()
		{
			// Pass-through sorter until configuration or the Sorter setter replaces it.
			_sorter = new BonusGameDefaultSorter();
		}

		public IBonusGameListSorter Sorter
		{
			set
			{
				_sorter = value;
			}
		}

		protected void DetectBonusGameIfAvailable(SpinResponseEx currentResponse)
		{
			if (SkipBonusDetectingIfNextSpinWillBeFirstRespin && currentResponse.Respin.NextSpinWillBeFirstRespin)
			{
				return;
			}
			
			// Only bonus or external-game triggers with a non-empty Values array count; values
			// that are not NreExternalGameInfo are dropped.
			var allBonusTriggers = currentResponse.FeaturesTrigger
				.Where(item => (item.WinType == FeaturesType.ExternalGame || item.WinType == FeaturesType.BonusGame) && item.Values != null && item.Values.Length > 0)
				.SelectMany(trigger => trigger.Values)
				.OfType<NreExternalGameInfo>()
				.ToList();

			var bonusList = _sorter.Sort(allBonusTriggers);
			foreach (var bonus in bonusList)
			{
				var bonusType = bonus.gameType;
				// Each detection carries the game uid and type, with 0 as the second argument.
				BonusGameDetected.Invoke(new BonusGameData(bonus.gameUid, 0, bonusType));
			}

		}

		public override void InitData(Dictionary<string, object> data)
		{
			// With one entry or fewer the configuration is ignored, keeping the current sorter and
			// skip flag.
			if (data.Count <= 1)
			{
				return;
			}

			var builder = new BonusGameFeatureMessageDetectorConfigBuilder();
			builder.ApplyConfig(data, this);
			// A missing key sets the flag to false, even if it was set earlier.
			SkipBonusDetectingIfNextSpinWillBeFirstRespin = data.ContainsKey("SkipBonusDetectingIfNextSpinWillBeFirstRespin") &&
			                                                Convert.ToBoolean(
				                                                data["SkipBonusDetectingIfNextSpinWillBeFirstRespin"]);
		}

		protected void HandleBonusGame(BonusGameData bonusGameData)
		{
			BonusGameDetected.Invoke(bonusGameData);
		}

		protected override bool HandleEvent(IEvent e)
		{
			var slotStateEvent = e as SlotStateBaseEvent;
			if (slotStateEvent != null && slotStateEvent.Id == "MakeRequestExitedEvent")
			{
				OnMakeRequestOnParamedExited(slotStateEvent.CurrentResponse);
				// The event is handled here and base.HandleEvent is not called for it.
				return false;
			}

			return base.HandleEvent(e);
		}

		private void OnMakeRequestOnParamedExited(SpinResponseEx currentResponse)
		{
			DetectBonusGameIfAvailable(currentResponse);
		}
	}
}
