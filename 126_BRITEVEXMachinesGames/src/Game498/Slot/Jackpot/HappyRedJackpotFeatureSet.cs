/*
 * Defines the multi-jackpot feature set. HappyRedJackpotFeatureSet, identified as "MultiJackpot",
 * creates the action source, a data builder holding the win-amount calculator and per-key config,
 * the detector and the resource monitor. HappyRedJackpotResourceMonitor names the popup scene
 * objects the feature loads.
 */
using System;
using System.Collections.Generic;
using BRITEVEX.Machines.Constants.Slot.DataMapping.Data.Params;
using BRITEVEX.Machines.EventBus.EventBusData;
using BRITEVEX.Machines.Events.Monitor;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Components.PersonalJackpots;
// using BRITEVEX.Machines.Slots.Core.Services.Common; (a namespace the program does not hold; nothing of it is used here)
using BRITEVEX.Machines.Slots.Games.Common.Features.Abstract;
using BRITEVEX.Machines.Slots.Games.Common.Features.Dto;
using BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent;
using BRITEVEX.Machines.Slots.Games.Common.ResourceManagement_new;
using BRITEVEX.Machines.Games.Game408.Slot.Jackpot;
using BRITEVEX.Machines.Games.Game498.Slot.JackpotWinAnticipation;

namespace BRITEVEX.Machines.Games.Game498.Slot.Jackpot
{
	internal class HappyRedJackpotFeatureSet : FeatureSetBase
	{
		private readonly Func<SpinResponseEx, double> _winAmountCalculator;

		private readonly Dictionary<int, PersonalJackpotKeysDto> _config;

		/// <summary>
		/// Both arguments are only stored here and are handed on when the data builder is created.
		/// </summary>
		public HappyRedJackpotFeatureSet(Func<SpinResponseEx, double> winAmountCalculator, Dictionary<int, PersonalJackpotKeysDto> config)
		{
			_winAmountCalculator = winAmountCalculator;
			_config = config;
		}

		public override string Id
		{
			get
			{
				return "MultiJackpot";
			}
		}

		protected override FeatureActionSourceBase CreateFeatureActionSource()
		{
			return new MightySilverbackJackpotActionSource();
		}

		protected override FeatureDataBuilderBase CreateFeatureDataBuilder()
		{
			return new HappyRedJackpotDataBuilder(_winAmountCalculator, _config);
		}

		protected override FeatureDetectorBase CreateFeatureDetector()
		{
			return new HappyRedPersonalJackpotDetector();
		}

		protected override FeatureResourceMonitorBase CreateFeatureResourceMonitor()
		{
			return new HappyRedJackpotResourceMonitor();
		}
	}
	public class HappyRedJackpotResourceMonitor : FeatureResourceMonitorBase
	{
		/// <summary>
		/// Expects a MightySilverbackJackpotModelDto with at least one reward, and throws
		/// InvalidCastException for any other dto type. The first reward's key picks the file; for
		/// example, key 2 gives slot/popups/jackPotWin/jackpot2.object.
		/// </summary>
		protected override string[] GetResourcesForLoad(IFeatureModelDto featureModelDto)
		{
			MightySilverbackJackpotModelDto msjDto = (MightySilverbackJackpotModelDto)featureModelDto;
			string jackpotPath = string.Format("slot/popups/jackPotWin/jackpot{0}.object", msjDto.Rewards[0].Key);
			return new[] { jackpotPath };
		}
		protected override List<ResourceReference> CollectResourceReferences(IFeatureInitializeContext featureInitializeContext)
		{
			// Collects all three popups, jackpot1 to jackpot3, through the context's SceneFactory
			// whichever one is won, so only keys 1, 2 and 3 match a reference here. The context
			// must be a FeatureInitializeContext.
			FeatureInitializeContext msjContext = (FeatureInitializeContext)featureInitializeContext;

			return new List<ResourceReference>
			{
				new ResourceReference(new SceneObjectResourceSource(msjContext.SceneFactory, "slot/popups/jackPotWin/jackpot1.object")),
				new ResourceReference(new SceneObjectResourceSource(msjContext.SceneFactory, "slot/popups/jackPotWin/jackpot2.object")),
				new ResourceReference(new SceneObjectResourceSource(msjContext.SceneFactory, "slot/popups/jackPotWin/jackpot3.object"))

			};
		}
	}
}
