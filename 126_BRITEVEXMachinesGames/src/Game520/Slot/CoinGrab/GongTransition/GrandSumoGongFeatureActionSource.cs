/*
 * Plays the gong transition as one series of steps. OnInitialize looks up a holder container and a
 * static gong control by configured ids, so it must run before AnimFunc. Each AnimFunc call
 * fetches the gong resource and parents its instance under the holder, then hides the static gong.
 * It then waits for the resource's state machine to reach "show" and then "hide". Finally it shows
 * the static gong again, detaches the resource instance and disposes the resource.
 */
using Monosyne.Actions.Interval;
using Monosyne.Scene.V3;
using BRITEVEX.AnimationActions.Hierarchy;
using BRITEVEX.AnimationActions.StateMachine;
using BRITEVEX.Machines.Slots.Games.Common.Actions.Builders;
using BRITEVEX.Machines.Slots.Games.Common.Features.Abstract;
using BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent;
using BRITEVEX.Machines.Slots.Games.Common.ResourceManagement_new;
using BRITEVEX.Machines.Slots.Games.Common.ResourceManagement_new.Actions;
using System;
using System.Collections.Generic;

namespace BRITEVEX.Machines.Games.Game520.Slot.CoinGrab.GongTransition
{
	internal class GrandSumoGongFeatureActionSource : FeatureActionSourceBase
	{
		private readonly ISlotComponents520Configuration _configuration;

		private ContainerNode _gongHolder;
		private ControlNode _gongStatic;

		public GrandSumoGongFeatureActionSource(ISlotComponents520Configuration configuration)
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
			_gongHolder = featureInitializeContext.RootScene.FindById<ContainerNode>(_configuration.GongHolder);
			_gongStatic = featureInitializeContext.RootScene.FindById<ControlNode>(_configuration.GongStatic);
		}

		private AbstractIntervalAction AnimFunc(IFeatureBuilderViewInfo featureBuilderViewInfo, IActionFeatureContext actionFeatureContext)
		{
			// The resource is fetched on every call, and the last two steps release it, so each
			// run works with its own reference.
			var gongResource = featureBuilderViewInfo.GetResourceReferenceByPath(_configuration.GongResourcePath);

			var actionBuilder = SeriesActionBuilder.CreateActionBuilder();

			actionBuilder.Add(new AddChildToHolderAction(_gongHolder, gongResource.Instance, true));

			actionBuilder.Add(new ChangeStateAction("hide", () => _gongStatic.StateMachine, false));

			// These two waits hold the series until the animated gong has gone through "show" and
			// then "hide". Only then does the static gong come back.
			actionBuilder.Add(new WaitStateAction("show", new StateMachineSource(() => gongResource.ControlInstance.StateMachine)));
			actionBuilder.Add(new WaitStateAction("hide", new StateMachineSource(() => gongResource.ControlInstance.StateMachine)));

			actionBuilder.Add(new ChangeStateAction("show", () => _gongStatic.StateMachine, false));

			// The instance is detached before the resource is disposed, so the holder is never
			// left with a child from a released resource.
			actionBuilder.Add(new RemoveChildFromHolderAction(gongResource.Instance, true));
			actionBuilder.Add(new DisposeResourceAction(gongResource));

			return actionBuilder.Build();
		}
	}
}
