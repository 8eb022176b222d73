/*
 * Builds the timed action tree that shows the nudging wild animation and then rewrites the nudged
 * reels. OnInitialize caches the scene holder, the first reel engine and its symbols, and the
 * later builders read these, so it must run before any action is built. The "Show Set" entry runs
 * two branches in parallel. The animation branch attaches the nudging scene object, plays per-cell
 * animations together with a sound, and then disposes the object. The other branch waits 415 and
 * then issues one reel-correction command per nudged reel. Both branches read the
 * HappyLionCrackItNudgingWildFeatureDto held as the current view DTO.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BRITEVEX.AnimationActions;
using BRITEVEX.AnimationActions.Hierarchy;
using BRITEVEX.Machines.Games.Game487.Slot.NudgingWild.Dto;
using BRITEVEX.Machines.Slots.Games.Common.Actions;
using BRITEVEX.Machines.Slots.Games.Common.Actions.Builders;
using BRITEVEX.Machines.Slots.Games.Common.Features.Builders.NudgingWild;
using BRITEVEX.Machines.Slots.Games.Common.Features.Dto.Icons;
using BRITEVEX.Machines.Slots.Games.Common.Features.Dto.MultiEngine;
using BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent;
using BRITEVEX.Machines.Slots.Games.Common.GameFieldPresenter;
using BRITEVEX.Machines.Slots.Games.Common.GameFieldPresenter.Resource;
using BRITEVEX.Machines.Slots.Games.Common.ResourceManagement_new;
using BRITEVEX.Machines.Slots.Games.Common.ResourceManagement_new.Actions;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Monosyne.Scene.V3;

namespace BRITEVEX.Machines.Games.Game487.Slot.NudgingWild
{
	/// <summary>
	/// Source of actions for the nudging wild feature
	/// </summary>
	public class HappyLionCrackItNudgingWildFeatureActionSource : NudgingWildFeatureActionSource
	{
		public HappyLionCrackItNudgingWildFeatureActionSource(string nudgingWildPath, string nudgingWildItemPattern)
			: base(nudgingWildPath, nudgingWildItemPattern)
		{
		}

		/// <summary>
		/// The cast throws InvalidCastException unless the context is a
		/// MultiEngineFeatureInitializeContext. Only reel engine 0 and slot parameter set 0 are
		/// used.
		/// </summary>
		protected override void OnInitialize(IFeatureInitializeContext featureInitializeContext)
		{
			var context = (MultiEngineFeatureInitializeContext)featureInitializeContext;
			FeatureHolder = context.RootScene.BfSearch<ContainerNode>("holder_nudging");
			_reelEngine = context.ReelEngines[0];
			_symbols = context.SlotParameters[0].Symbols;
		}

		/// <summary>
		/// Registers ShowSetFunc under the key "Show Set". It is the only animation set this source
		/// offers.
		/// </summary>
		protected override Dictionary<string, Func<IFeatureBuilderViewInfo, IActionFeatureContext, AbstractIntervalAction>> FillAnimationSets()
		{
			return new Dictionary<string, Func<IFeatureBuilderViewInfo, IActionFeatureContext, AbstractIntervalAction>>
			{
				{ "Show Set", ShowSetFunc },
			};
		}

		protected virtual AbstractIntervalAction ShowSetFunc(IFeatureBuilderViewInfo featureBuilderViewInfo, IActionFeatureContext featureContext)
		{
			var parallalActionBuilder = ParallelActionBuilder.CreateActionBuilder();
			//основные анимации = группа нудж пророс
			parallalActionBuilder.Add(AnimSetFunc(featureBuilderViewInfo, featureContext));

			var series = SeriesActionBuilder.CreateActionBuilder();
			// The correction branch starts 415 after the show set begins, whenever the animation
			// branch ends.
			series.Add(new DelayAction(415f));
			series.Add(CorrectReelAfterNudgeFunc(featureBuilderViewInfo));

			parallalActionBuilder.AppendBuilder(series);
			return parallalActionBuilder.Build();
		}

		protected virtual AbstractIntervalAction AnimSetFunc(IFeatureBuilderViewInfo featureBuilderViewInfo, IActionFeatureContext featureContext)
		{
			var nudgingWildResource = featureBuilderViewInfo.GetResourceReferenceByPath(NudgingWildPath);

			var result = SeriesActionBuilder.CreateActionBuilder();
			// The resource instance is attached to FeatureHolder before its animations and sound
			// play. It is disposed only after both parallel parts have finished.
			result.Add(new AddChildToHolderAction(FeatureHolder, nudgingWildResource.Instance, true));
			result.Add(new ParallelInterval(
				PlayNudgingWildAnimation(featureBuilderViewInfo, featureContext, nudgingWildResource),
				PlayNudgingWildSound(nudgingWildResource.Instance)));
			result.Add(new DisposeResourceAction(nudgingWildResource));
			return result.Build();
		}

		/// <summary>
		/// For each expanding wild cell, shows a skin named after the cell's reel at that cell and
		/// plays a state chosen from the reel's nudge data. A parallel branch, after a delay,
		/// resets the cell's draw id to -1 and disposes the presenter.
		/// </summary>
		protected virtual AbstractIntervalAction PlayNudgingWildAnimation(IFeatureBuilderViewInfo featureBuilderViewInfo, IActionFeatureContext featureContext, ResourceReference nudgingWildResource)
		{
			var dto = (HappyLionCrackItNudgingWildFeatureDto)featureBuilderViewInfo.CurrentFeatureViewDto;

			//presenter
			var gameFieldPresenter = new GameFieldPresenter(
				new ByIconLocationPositionProvider(featureContext.PositionOnReelsDto),
				FeatureHolder,
				new ReferenceResourceProvider(nudgingWildResource.Instance, null));
			gameFieldPresenter.Init();

			//actions

			var resultParallel = ParallelActionBuilder.CreateActionBuilder();

			foreach (var expandingWildDto in dto.ExpandingIcons)
			{
				// Example: a cell on reel 2 uses the skin "nudging_item_2".
				var skin = $"nudging_item_{expandingWildDto.ReelIndex}";
				var state = string.Empty;
				// Matches the cell to its reel info by reel index and takes the first match.
				var reelInfo = dto.ReelInfos.Where(ri => ri.ReelData.ReelIndex == expandingWildDto.ReelIndex).FirstOrDefault();
				// Example: NudgingUp with index 1 selects "anim_up_1_delay", and index 2 selects
				// "anim_up_2". States other than up and down leave state as string.Empty.
				if (reelInfo.ReelAnimData.NudgingState == NudgingState.NudgingUp)
				{
					if (reelInfo.ReelAnimData.NudgingAnimIndex == 1)
					{
						state = $"anim_up_{reelInfo.ReelAnimData.NudgingAnimIndex}_delay";
					}
					else
					{
						state = $"anim_up_{reelInfo.ReelAnimData.NudgingAnimIndex}";
					}
				}
				else if (reelInfo.ReelAnimData.NudgingState == NudgingState.NudgingDown)
				{
					if (reelInfo.ReelAnimData.NudgingAnimIndex == 1)
					{
						state = $"anim_down_{reelInfo.ReelAnimData.NudgingAnimIndex}_delay";
					}
					else
					{
						state = $"anim_down_{reelInfo.ReelAnimData.NudgingAnimIndex}";
					}
				}

				var builder = SeriesActionBuilder.CreateActionBuilder();

				builder.Add(gameFieldPresenter.Show(skin, expandingWildDto));
				builder.Add(gameFieldPresenter.PlayAndWaitAll(skin, state, null));

				resultParallel.AppendBuilder(builder);

				var correctSymbolAction = SeriesActionBuilder.CreateActionBuilder();

				// This follows the state choice above. Index 1, which uses a "_delay" state, waits
				// 168 before the draw-id reset, and every other index waits 1.
				if (reelInfo.ReelAnimData.NudgingAnimIndex == 1)
				{
					correctSymbolAction.Add(new DelayAction(168f));
				}
				else
				{
					correctSymbolAction.Add(new DelayAction(1f));
				}

				// Sets the draw id of the cell at this reel and line to -1, then disposes the
				// presenter.
				correctSymbolAction.Add(new ChangeReelIconDrawIdAction(_reelEngine, -1, expandingWildDto.ReelIndex, expandingWildDto.LineIndex, true));
				correctSymbolAction.Add(gameFieldPresenter.Dispose());

				resultParallel.AppendBuilder(correctSymbolAction);
			}

			return resultParallel.Build();
		}

		/// <summary>
		/// Returns a zero-length empty action when no reel has a state other than None. Otherwise
		/// it runs one correction command per such reel, NudgingExpanded included, all in parallel.
		/// </summary>
		private AbstractIntervalAction CorrectReelAfterNudgeFunc(IFeatureBuilderViewInfo featureBuilderViewInfo)
		{
			var dto = (HappyLionCrackItNudgingWildFeatureDto)featureBuilderViewInfo.CurrentFeatureViewDto;
			if (!dto.SlotHasAnyExpandingIcons)
				return new EmptyIntervalAction(0);

			var reelsCount = dto.ReelInfos.Length;
			var hideActions = new List<AbstractIntervalAction>(reelsCount);
			for (var i = 0; i < reelsCount; i++)
			{
				if (dto.ReelInfos[i].ReelAnimData.NudgingState == NudgingState.None)
				{
					continue;
				}

				var reelNumber = dto.ReelInfos[i].ReelData.ReelIndex;
				// When any winning combination contains icon 3, every command gets icon 18 instead
				// of the reel's configured icon id.
				var iconIndex = dto.WildsInWinWays ? 18 : dto.ReelInfos[i].ReelData.IconId;
				hideActions.Add(GetHideReelIconsAction(reelNumber, iconIndex));
			}
			return new SeriesAction(new ParallelInterval(hideActions));
		}

		/// <summary>
		/// Finds the "anim_nudging" control node once and plays its "play" state through the
		/// sound-state action. The lambda returns that found node.
		/// </summary>
		protected override AbstractIntervalAction PlayNudgingWildSound(AbstractNode sceneObject)
		{
			var sound = sceneObject.BfSearch<ControlNode>("anim_nudging");

			return new PlaySoundViaStatesAction("play", "default", () => sound, false, false, "0");
		}

		/// <summary>
		/// Wraps a HappyLionCrackItCorrectReelAfterNudgingCommand for one reel in a single-step
		/// series action.
		/// </summary>
		private AbstractIntervalAction GetHideReelIconsAction(int reelNumber, int iconIndex)
		{
			var action = SeriesActionBuilder.CreateActionBuilder();
			action.Add(new RunCommandAction(
				new HappyLionCrackItCorrectReelAfterNudgingCommand(reelNumber, iconIndex, _symbols, _reelEngine),
				true));
			return action.Build();
		}
	}
}
