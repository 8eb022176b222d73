/*
 * Plays the coin grab start animation. It picks a trigger sound from the DTO's coin grab type and
 * starts it in parallel with one icon animation for each icon in the DTO. OnInitialize stores the
 * init context and the first reel engine, and AnimFunc needs both, so it must run first. If
 * IconInfos is empty, the group holds only the sound action, or nothing at all when no sound was
 * chosen.
 */
using Monosyne.Actions.Interval;
using ReelsEngine;
using BRITEVEX.Machines.Games.Game520.Slot.Utils;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Components.Actions.Sounds;
using BRITEVEX.Machines.Slots.Games.Common.Actions;
using BRITEVEX.Machines.Slots.Games.Common.Actions.Builders;
using BRITEVEX.Machines.Slots.Games.Common.Features.Abstract;
using BRITEVEX.Machines.Slots.Games.Common.Features.Dto.Icons;
using BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent;
using System;
using System.Collections.Generic;

namespace BRITEVEX.Machines.Games.Game520.Slot.CoinGrab.IconAnimation
{
	public class GrandSumoIconsCGFeatureActionSource : FeatureActionSourceBase
	{
		private readonly ISlotComponents520Configuration _configuration;
		private ReelEngine _reelEngine;
		private IFeatureInitializeContext _featureInitializeContext;

		public GrandSumoIconsCGFeatureActionSource(ISlotComponents520Configuration configuration)
		{
			_configuration = configuration;
		}

		protected override Dictionary<string, Func<IFeatureBuilderViewInfo, IActionFeatureContext, AbstractIntervalAction>> FillAnimationSets()
		{
			return new Dictionary<string, Func<IFeatureBuilderViewInfo, IActionFeatureContext, AbstractIntervalAction>>
			{
				{"Anim Set", AnimFunc}
			};
		}

		protected override void OnInitialize(IFeatureInitializeContext featureInitializeContext)
		{
			_featureInitializeContext = featureInitializeContext;
			_reelEngine = featureInitializeContext.ReelEngines[0];
		}

		private AbstractIntervalAction AnimFunc(IFeatureBuilderViewInfo featureBuilderViewInfo, IActionFeatureContext actionFeatureContext)
		{
			var dto = (GrandSumoIconsCGFeatureModelDto)featureBuilderViewInfo.CurrentFeatureViewDto;
			
			// Stays null for any coin grab type other than MultiCoinGrab and SuperMultiCoinGrab.
			// The AddIf below then leaves the sound out.
			Monosyne.Scene.V3.SoundPlayerNode soundPlayerNode = null;
			switch (dto.CoinGrabType)
			{
				case GrandSumoCoinGrabType.MultiCoinGrab:
					// The first SoundPlayerNode under the configured node is used. MultiCoinGrab
					// takes the Red id and SuperMultiCoinGrab takes the Gold id.
					soundPlayerNode = _featureInitializeContext.RootScene.FindById(_configuration.SoundCoinGrabTriggerRed)
						.FindByType<Monosyne.Scene.V3.SoundPlayerNode>()[0];
					break;
				case GrandSumoCoinGrabType.SuperMultiCoinGrab:
					soundPlayerNode = _featureInitializeContext.RootScene.FindById(_configuration.SoundCoinGrabTriggerGold)
						.FindByType<Monosyne.Scene.V3.SoundPlayerNode>()[0];
					break;
			}

			// A parallel builder starts the sound and every icon animation together instead of one
			// after another.
			var actionBuilder = ParallelActionBuilder.CreateActionBuilder();
		    
			actionBuilder.AddIf(soundPlayerNode != null, new PlaySoundAction(soundPlayerNode));
			
			foreach (var positionIconInfo in dto.IconInfos)
			{
				actionBuilder.Add(new PlayIconAnimationAction(_reelEngine, positionIconInfo, ""));
			}
			return actionBuilder.Build();
		}
	}
}
