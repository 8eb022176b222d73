/*
 * Turns the current roaming-wild view data into four named animation sets: Start, Show, Reset and
 * End. Start attaches the feature resource instance to a holder container, and End disposes the
 * same resource. Show runs in three steps: it places every moving wild on its starting reel cell
 * and sets its draw order in parallel, then runs all movement animations together with the moving
 * sound, then plays the stop sound. Reset runs a reset animation for each wild that moved and
 * stops the moving sound. OnInitialize must run before Start so the holder is set, and most
 * animation and sound hooks here return zero-length empty actions for subclasses to replace.
 */
using System;
using System.Collections.Generic;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Monosyne.Components;
using Monosyne.Scene.V3;
using BRITEVEX.AnimationActions.Hierarchy;
using BRITEVEX.Machines.Slots.Games.Common.Features.Abstract;
using BRITEVEX.Machines.Slots.Games.Common.Features.Dto.Icons;
using BRITEVEX.Machines.Slots.Games.Common.Features.Dto.RoamingWild;
using BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent;
using BRITEVEX.Machines.Slots.Games.Common.ResourceManagement_new.Actions;
using BRITEVEX.Machines.Slots.Games.Common.SlotState.Dto;

namespace BRITEVEX.Machines.Slots.Games.Common.Features.Builders.RoamingWild
{
	public class RoamingWildActionSource : FeatureActionSourceBase
	{
		/// <summary>
		/// Set in OnInitialize, which a subclass may override to look up a different id. Only the
		/// Start set reads it.
		/// </summary>
		protected ContainerNode FeatureHolder;
		
		/// <summary>
		/// Each function is stored under its set name and called later with the view info and
		/// context of the moment it is built.
		/// </summary>
		protected override Dictionary<string, Func<IFeatureBuilderViewInfo, IActionFeatureContext, AbstractIntervalAction>> FillAnimationSets()
		{
			Dictionary<string, Func<IFeatureBuilderViewInfo, IActionFeatureContext, AbstractIntervalAction>> animationSets = new Dictionary<string, Func<IFeatureBuilderViewInfo, IActionFeatureContext, AbstractIntervalAction>>()
			                                                                                                               {
				                                                                                                               {"Start Set", StartSetFunc},
				                                                                                                               {"Show Set", ShowSetFunc},
				                                                                                                               {"Reset Set", ResetSetFunc},
				                                                                                                               {"End Set", EndSetFunc}
			                                                                                                               };
			return animationSets;
		}
		
		protected override void OnInitialize(IFeatureInitializeContext featureInitializeContext)
		{
			FeatureHolder = featureInitializeContext.RootScene.FindById<ContainerNode>("holder_feature");
		}
		
		private AbstractIntervalAction StartSetFunc(IFeatureBuilderViewInfo featureBuilderViewInfo, IActionFeatureContext featureContext)
		{
			// Start, End and GetFeatureRootNode all use GetResourceReferencePath, so they all
			// resolve the same resource reference.
			var resRef = featureBuilderViewInfo.GetResourceReferenceByPath(GetResourceReferencePath());
			return new AddChildToHolderAction(FeatureHolder, resRef.Instance, true);
		}
		
		private AbstractIntervalAction EndSetFunc(IFeatureBuilderViewInfo featureBuilderViewInfo, IActionFeatureContext featureContext)
		{
			// This disposes the resource instance that the Show and Reset sets search for wild
			// nodes, so End has to run after them.
			return new DisposeResourceAction(featureBuilderViewInfo.GetResourceReferenceByPath(GetResourceReferencePath()));
		}

		protected virtual AbstractNode GetFeatureRootNode(IFeatureBuilderViewInfo featureBuilderViewInfo)
		{
			return featureBuilderViewInfo.GetResourceReferenceByPath(GetResourceReferencePath()).Instance;
		}

		protected virtual PositionOnReelsEngineDto GetPositionOnReelsEngineDto(IActionFeatureContext featureContext)
		{
			// Only the first positions entry is used; an override can pick another.
			return featureContext.PositionOnReelsDto.GetPositionOnReelsEngineDto(0);
		}
		
		/// <summary>
		/// The default lets every icon move. Show and Reset both filter with this predicate, so
		/// Reset only touches wilds that Show animated.
		/// </summary>
		protected virtual bool IconShouldMove(IIconLocation icon)
		{
			return true;
		}

		private AbstractIntervalAction ShowSetFunc(IFeatureBuilderViewInfo featureBuilderViewInfo, IActionFeatureContext featureContext)
		{
			// The cast throws if the current view DTO is of any other type.
			var viewDto = (RoamingWildModelDto)featureBuilderViewInfo.CurrentFeatureViewDto;
			// With no moving icons it returns a zero-length action, so the root node is not looked
			// up and no sound is scheduled.
			if (viewDto.MovingIcons.Count == 0)
			{
				return new EmptyIntervalAction(0);
			}

			var root = GetFeatureRootNode(featureBuilderViewInfo);
			PositionOnReelsEngineDto positionOnReelsEngineDto = GetPositionOnReelsEngineDto(featureContext);

			var parallelAction = new List<AbstractIntervalAction>();
			var initialWildPosActions = new List<AbstractIntervalAction>();
			// Each accepted icon adds two setup actions and one movement. For example, two icons
			// give four setup actions and three parallel entries once the sound is added.
			foreach (var moveIconInfo in viewDto.MovingIcons)
			{
				if (IconShouldMove(moveIconInfo.FromLocation))
				{
					var iconSo = GetRoamingWildSceneObject(moveIconInfo.FromLocation, root);
					initialWildPosActions.Add(SetIconToInitialPositionAction(iconSo, moveIconInfo.FromLocation, positionOnReelsEngineDto));
					initialWildPosActions.Add(SetDrawOrderAction(iconSo, moveIconInfo));
					parallelAction.Add(GetWildMovingAnimation(root, positionOnReelsEngineDto, moveIconInfo.FromLocation, moveIconInfo.ToLocation, moveIconInfo.Multiplier));
				}
			}

			// The moving sound is added even when IconShouldMove rejects every icon.
			parallelAction.Add(GetPlaySoundWildMoving(root));
			// The series finishes positioning and ordering every wild before any movement starts,
			// and plays the stop sound only after the longest movement ends.
			return new SeriesAction(
				new ParallelInterval(initialWildPosActions),
				new ParallelInterval(parallelAction),
				GetPlaySoundWildStop(root)
			);
		}

		private AbstractIntervalAction ResetSetFunc(IFeatureBuilderViewInfo featureBuilderViewInfo, IActionFeatureContext featureContext)
		{
			var viewDto = (RoamingWildModelDto)featureBuilderViewInfo.CurrentFeatureViewDto;
			if (viewDto.MovingIcons.Count == 0)
			{
				return new EmptyIntervalAction(0);
			}

			var root = GetFeatureRootNode(featureBuilderViewInfo);

			var result = BRITEVEX.Machines.Slots.Games.Common.Actions.Builders.ParallelActionBuilder.CreateActionBuilder();
			// The same filter as ShowSetFunc is used, so reset pairs one-to-one with the wilds
			// that moved.
			foreach (MoveIconInfo moveIconInfo in viewDto.MovingIcons)
			{
				if (IconShouldMove(moveIconInfo.FromLocation))
				{
					result.Add(ResetRoamingWildsAnimation(root, moveIconInfo.FromLocation));
				}
			}
			// The moving sound stops in parallel with the wild resets, not after them.
			result.Add(GetStopSoundWildMoving(root));
			return result.Build();
		}

		protected virtual AbstractIntervalAction GetPlaySoundWildMoving(AbstractNode root)
		{
			return new EmptyIntervalAction(0);
		}

		protected virtual AbstractIntervalAction GetStopSoundWildMoving(AbstractNode root)
		{
			return new EmptyIntervalAction(0);
		}

		protected virtual AbstractIntervalAction GetPlaySoundWildStop(AbstractNode root)
		{
			return new EmptyIntervalAction(0);
		}

		protected virtual AbstractIntervalAction GetWildMovingAnimation(AbstractNode root, PositionOnReelsEngineDto positionOnReelsEngineDto, IIconLocation fromPosition, IIconLocation toPosition, int multiplier)
		{
			return new EmptyIntervalAction(0);
		}

		protected virtual AbstractIntervalAction SetIconToInitialPositionAction(AbstractNode iconSo, IIconLocation position, PositionOnReelsEngineDto positionOnReelsEngineDto)
		{
			// Places the given node at the reel and line of the location using the engine's reel
			// positions.
			return new global::Monosyne.Actions.Interval.ChangePositionOnReelAction(positionOnReelsEngineDto, position.ReelIndex, position.LineIndex, () => iconSo, true);
		}

		protected virtual AbstractIntervalAction SetDrawOrderAction(AbstractNode iconSo, MoveIconInfo iconInfo)
		{
			return new EmptyIntervalAction(0);
		}

		protected virtual AbstractIntervalAction ResetRoamingWildsAnimation(AbstractNode root, IIconLocation fromPosition)
		{
			return new EmptyIntervalAction(0);
		}

		protected virtual string GetResourceReferencePath()
		{
			return "slot/popups/RoamingWild/scene.object";
		}

		/// <summary>
		/// The scene must hold a ControlNode per reel cell whose id matches
		/// GetWildStateNameByPosition.
		/// </summary>
		protected ControlNode GetRoamingWildSceneObject(IIconLocation position, AbstractNode root)
		{
			var objName = GetWildStateNameByPosition(position);
			return root.FindById<ControlNode>(objName);
		}

		protected string GetWildStateNameByPosition(IIconLocation position)
		{
			return string.Format("reel{0}_line{1}", position.ReelIndex, position.LineIndex);
		}

		protected void SetDrawOrder(AbstractNode obj, MoveIconInfo iconInfo)
		{
			((GameComponent)obj).DrawOrder = iconInfo.FromLocation.LineIndex + iconInfo.Multiplier;
		}
	}
}
