/*
 * Builds the animation that plays on wild icons found in winning pay lines. Initialization keeps
 * the reel engines from a multi-engine context and looks up the bell sound node by its id. The
 * single "Anim Set" reads the fly-icon entries of the current view DTO and animates each icon on
 * the reel engine of that entry's game field. All of these play in parallel, with the bell added
 * when it was found. OnInitialize has to run before AnimFunc, because AnimFunc indexes
 * _reelEngines and reads _bellSound.
 */
using System;
using System.Collections.Generic;
using Monosyne.Actions.Interval;
using Monosyne.Scene.V3;
using ReelsEngine;
using BRITEVEX.Machines.Slots.Components.Actions;
using BRITEVEX.Machines.Slots.Games.Common.Actions;
using BRITEVEX.Machines.Slots.Games.Common.Actions.Builders;
using BRITEVEX.Machines.Slots.Games.Common.Features.Abstract;
using BRITEVEX.Machines.Slots.Games.Common.Features.Dto;
using BRITEVEX.Machines.Slots.Games.Common.Features.Dto.FlyIcons;
using BRITEVEX.Machines.Slots.Games.Common.Features.Dto.MultiEngine;
using BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent;

namespace BRITEVEX.Machines.Slots.Games.Common.Features.WildAnimationOnPayLine
{
	public class WildAnimationOnPayLineActionSource: FeatureActionSourceBase
	{
	    private IReadOnlyList<ReelEngine> _reelEngines;
		private readonly string _bellSoundNodeId;
		private SoundPlayerNode _bellSound;
		public WildAnimationOnPayLineActionSource(string bellSoundNodeId)
		{
			_bellSoundNodeId = bellSoundNodeId;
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
			// The cast throws InvalidCastException unless the feature is set up with a
			// multi-engine context.
			var multiEngineInitContext = (MultiEngineFeatureInitializeContext)featureInitializeContext;
            _reelEngines = ((MultiEngineFeatureInitializeContext)featureInitializeContext).ReelEngines;
		    // The null-conditional leaves _bellSound null when no node has this id. The sound is
		    // taken as the found node's first child, so that child must be a SoundPlayerNode or
		    // the cast throws.
		    _bellSound = (SoundPlayerNode) multiEngineInitContext.RootScene.FindById<AbstractNode>(_bellSoundNodeId)?.Children[0];
		}

		private AbstractIntervalAction AnimFunc(IFeatureBuilderViewInfo featureBuilderViewInfo, IActionFeatureContext actionFeatureContext)
		{
			var dto = (FlyIconModelDto)featureBuilderViewInfo.CurrentFeatureViewDto;
			var allShowActions = ParallelActionBuilder.CreateActionBuilder();
			
			foreach (var iconInfo in dto.FlyIconInfos) {
			    // GameFieldIndex picks the engine, so each entry's index must be within the
			    // engines list.
			    allShowActions.Add(new PlayIconAnimationAction(_reelEngines[iconInfo.GameFieldIndex], iconInfo));
			}

		    // The lambda reads _bellSound when the action runs, not when it is built. AddIf leaves
		    // the sound out entirely when no bell node was found.
		    allShowActions.AddIf(_bellSound != null, new PlaySoundOnceAction(() => _bellSound));
            
            // The builder's current contents are built once into the final action.
            var allShowAction = allShowActions.Build();

		    return allShowAction;
		}
	}
}
