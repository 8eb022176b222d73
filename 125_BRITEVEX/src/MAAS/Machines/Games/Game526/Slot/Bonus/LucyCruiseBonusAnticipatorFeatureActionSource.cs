/*
 * Supplies the animation sets of the bonus anticipator feature, keyed as Start Set, Show Set, Play
 * Set, Hide Set and End Set. StartSet creates the game field presenter from the loaded
 * slot/anticipators/scene.object resource and places it under the anticipators_holder node. Show,
 * Play and Hide use that presenter without a null check, so they depend on StartSet having run and
 * found the resource. Show places an anticipator over each bonus icon, hides the reel icons under
 * it and turns dimming on. Play runs zoom, Hide restores the reel icons and plays hide, and End
 * disposes the presenter and turns dimming off.
 */
using System;
using System.Collections.Generic;
using Core.Controllers.Infra.Events;
using Monosyne.Actions.Interval;
using Monosyne.Dev;
using Monosyne.Scene.V3;
using ReelsEngine;
using BRITEVEX.AnimationActions;
using BRITEVEX.Machines.Slots.Games.Common.Actions;
using BRITEVEX.Machines.Slots.Games.Common.Actions.Builders;
using BRITEVEX.Machines.Slots.Games.Common.Anticipation.Data;
using BRITEVEX.Machines.Slots.Games.Common.Features.Abstract;
using BRITEVEX.Machines.Slots.Games.Common.Features.Dto.Icons;
using BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent;
using BRITEVEX.Machines.Slots.Games.Common.GameFieldPresenter;
using BRITEVEX.Machines.Slots.Games.Common.GameFieldPresenter.Resource;
using BRITEVEX.Machines.Slots.Games.Common.ResourceManagement_new;
using BRITEVEX.SlotEventDispatcher;

namespace BRITEVEX.MAAS.Machines.Games.Game526.Slot.Bonus
{
	public class LucyCruiseBonusAnticipatorFeatureActionSource : FeatureActionSourceBase
	{
		/// <summary>
		/// Created by StartSetFunc and shared by all later sets; stays null when the resource has
		/// no instance.
		/// </summary>
		protected GameFieldPresenter GameFieldPresenter;

        private ISlotEventDispatcher _slotEventDispatcher;
        private ReelEngine _reelEngine;
        private ContainerNode _featureHolder;

	    private const string AnticipatorIcon = "twink_reel_0_iconid_1";
		private const int InitialDelayAfterShow = 1000;

		protected override Dictionary<string, Func<IFeatureBuilderViewInfo, IActionFeatureContext, AbstractIntervalAction>> FillAnimationSets()
		{
			return new Dictionary<string, Func<IFeatureBuilderViewInfo, IActionFeatureContext, AbstractIntervalAction>>
			{
				{"Start Set", StartSetFunc},
				{"Show Set", ShowSetFunc},
				{"Play Set", PlaySetFunc},
				{"Hide Set", HideSetFunc},
				{"End Set", EndSetFunc},
			};
		}

		protected override void OnInitialize(IFeatureInitializeContext initializeContext)
		{
		    _slotEventDispatcher = initializeContext.EventDispatcher;
		    // Only the first reel engine is used for the reel icon visibility changes.
		    _reelEngine = initializeContext.ReelEngines[0];
            // Parent node for the anticipator objects the presenter creates.
            _featureHolder = initializeContext.RootScene.BfSearch<ContainerNode>("anticipators_holder");
        }

		private AbstractIntervalAction StartSetFunc(IFeatureBuilderViewInfo featureBuilderViewInfo, IActionFeatureContext actionFeatureContext)
		{
			var resourceReference = featureBuilderViewInfo.GetResourceReferenceByPath("slot/anticipators/scene.object");

			// Without an instance, only an info line is logged and the presenter stays unset.
			// Either way the set returns a zero-length empty action.
			if (resourceReference?.Instance != null)
			{
                GameFieldPresenter = new GameFieldPresenter(
                    new ByIconLocationPositionProvider(actionFeatureContext.PositionOnReelsDto),
                    _featureHolder,
					new ReferenceResourceProvider(resourceReference.Instance));

				GameFieldPresenter.Init();
            }
            else
            {
		        Log.Info("resourceReference.Instance by path slot/anticipators/scene.object is null");
            }

		    return new EmptyIntervalAction(0f);
		}

		private AbstractIntervalAction ShowSetFunc(IFeatureBuilderViewInfo featureBuilderViewInfo, IActionFeatureContext actionFeatureContext)
		{
			var featureDto = (LucyCruiseBonusAnticipatorDto) featureBuilderViewInfo.CurrentFeatureViewDto;

		    var parallelAction = ParallelActionBuilder.CreateActionBuilder();
            foreach (var iconInfo in featureDto.AnticipatorIconInfos)
		    {
		        parallelAction.Add(GameFieldPresenter.Show(AnticipatorIcon, iconInfo));
		    }

            // The anticipators appear first, then the reel icons under them hide, dimming turns
            // on, idle starts, and the delay holds before the set ends.
            return new SequenceInterval(
                parallelAction.Build(),
                GetChangeReelIconVisibilityAction(featureDto.AnticipatorIconInfos, false),
                ChangeDimmingAction(true),
                GameFieldPresenter.PlayAll(AnticipatorIcon, "idle"),
                new DelayAction(InitialDelayAfterShow));
		}

        AbstractIntervalAction ChangeDimmingAction(bool state)
        {
            // Without a dispatcher, dimming is skipped and an empty action is returned in its
            // place.
            if (_slotEventDispatcher == null)
            {
                return new EmptyIntervalAction(0f);
            }

            var eventId = state ? "EnableDimmingEvent" : "DisableDimmingEvent";

            return new DispatchEventAction(
                _slotEventDispatcher,
                new DimmingEvent(
                    eventId),
                true);
        }

        private AbstractIntervalAction PlaySetFunc(IFeatureBuilderViewInfo featureBuilderViewInfo, IActionFeatureContext actionFeatureContext)
		{
            // Lasts as long as PlayAndWaitAll takes for the zoom animation on all anticipators.
            return new SequenceInterval(
                GameFieldPresenter.PlayAndWaitAll(AnticipatorIcon, "zoom"));
        }

        private AbstractIntervalAction HideSetFunc(IFeatureBuilderViewInfo featureBuilderViewInfo, IActionFeatureContext actionFeatureContext)
        {
            var featureDto = (LucyCruiseBonusAnticipatorDto)featureBuilderViewInfo.CurrentFeatureViewDto;

            var seriesAction = SeriesActionBuilder.CreateActionBuilder();

            // The reel icons become visible before the hide animation plays, so they are already
            // back in place as the anticipators disappear.
            seriesAction.Add(GetChangeReelIconVisibilityAction(featureDto.AnticipatorIconInfos, true));
            seriesAction.Add(GameFieldPresenter.PlayAndWaitAll(AnticipatorIcon, "hide"));

            return seriesAction.Build();
        }

        private AbstractIntervalAction EndSetFunc(IFeatureBuilderViewInfo featureBuilderViewInfo, IActionFeatureContext actionFeatureContext)
        {
            var seriesAction = SeriesActionBuilder.CreateActionBuilder();

            // The null check lets End still run after a StartSet that found no resource.
            if (GameFieldPresenter != null)
            {
                seriesAction.Add(GameFieldPresenter.Dispose());
            }

            // Dimming is turned off whether or not a presenter existed, undoing the enable in
            // ShowSetFunc.
            seriesAction.Add(ChangeDimmingAction(false));

            return seriesAction.Build();
        }

        AbstractIntervalAction GetChangeReelIconVisibilityAction(IReadOnlyList<ReelLinePositionIconInfo> iconInfos, bool isVisible)
        {
            var changeVisibilityAction = ParallelActionBuilder.CreateActionBuilder();

            foreach (var iconInfo in iconInfos)
            {
                // One visibility action per icon, addressed by its reel and line index, with all
                // of them running in parallel.
                changeVisibilityAction.Add(new ChangeReelIconVisibilityAction(_reelEngine, iconInfo.ReelIndex, iconInfo.LineIndex, isVisible, false));
            }

            return changeVisibilityAction.Build();
        }
    }
}
