/*
 * Sets up and plays super stacks for this machine. OnInitialize takes the feature holder, reel
 * engine, symbol size and icon model from the multi-engine context, always using index 6 for both
 * the engine and the icon model. GetSuperStackAction then plays each super stack through state
 * changes while its icon sound plays.
 */
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Monosyne.Scene.V3;
using ReelsEngine;
using BRITEVEX.AnimationActions;
using BRITEVEX.Machines.Slots.Components;
using BRITEVEX.Machines.Slots.Components.Actions;
using BRITEVEX.Machines.Slots.Games.Common.Features.Builders.SuperStack;
using BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent;
using BRITEVEX.Machines.Slots.Games.Common.Features.Dto.MultiEngine;
using BRITEVEX.Machines.Slots.Games.Common.SuperStacks;
using BRITEVEX.AnimationActions.StateMachine;

namespace BRITEVEX.Machines.Games.Game480.Slot.SuperStack
{
	class CashSquadSuperStackFeatureActionSource : Machines.Slots.Games.Common.Features.Builders.SuperStack.SuperStackFeatureActionSource
	{
		protected override void OnInitialize ( BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent.IFeatureInitializeContext initializeContext )
		{
			// This is a plain cast, so a context of any other type throws InvalidCastException.
			var multiEngineFeatureInitializeContext = ( MultiEngineFeatureInitializeContext )initializeContext;
			FeatureHolder = multiEngineFeatureInitializeContext.RootScene.BfSearch<ContainerNode>("holder_feature");
			ReelEngine = multiEngineFeatureInitializeContext.ReelEngines[6];
			SymbolSize = ReelEngine.InternalConfig.SymbolSize;
			IconModel = multiEngineFeatureInitializeContext.IconModels[6];
		}

		protected override Monosyne.Actions.Interval.AbstractIntervalAction GetSuperStackAction ( Monosyne.Scene.V3.ControlNode superStack, BRITEVEX.Machines.Slots.Games.Common.SuperStacks.SuperStackDescription description )
		{
			// The order is: switch to static, then in parallel play the icon sound and wait on the
			// size state, then return to default.
			return new QuickSeriesAction(
				new ChangeStateAction("static", () => superStack.StateMachine),
				new ParallelInterval(
					new PlaySoundOnceAction(() => IconModel.GetIconSound(description.IconId), withSoundReload:true, ignoreAbsenceSound:true),					
					new SeriesAction(
						new WaitStateAction(string.Format("{0}x{1}", description.Size.Height, description.Size.Width), new StateMachineSource(() => superStack.StateMachine)),
						new ChangeStateAction("default", () => superStack.StateMachine)
					)
				)
			);
		}
	}
}
