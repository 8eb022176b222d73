/*
 * Plays the pop-up animation for the "wilds added" feature. OnInitialize looks up the
 * "holder_feature" container in the root scene. FillAnimationSets exposes AnimSetId under the set
 * id "HappyLionWildsAddedAnimationSetId". AnimSetId builds a series of actions for the pop-up
 * scene: it attaches the scene to that holder and positions it using engine 0's reel position
 * data. It then waits for the "show" state, switches to "default" and disposes the resource.
 * OnInitialize has to run before AnimSetId, because the series captures the holder field.
 */
#region <<Compiler directives>>

using System;
using System.Collections.Generic;

using Monosyne.Actions.Interval;
using Monosyne.Scene.V3;

using BRITEVEX.AnimationActions;
using BRITEVEX.AnimationActions.Hierarchy;
using BRITEVEX.AnimationActions.StateMachine;
using BRITEVEX.Machines.Slots.Games.Common.Actions;
using BRITEVEX.Machines.Slots.Games.Common.Actions.Builders;
using BRITEVEX.Machines.Slots.Games.Common.Features.Abstract;
using BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent;
using BRITEVEX.Machines.Slots.Games.Common.ResourceManagement_new;
using BRITEVEX.Machines.Slots.Games.Common.ResourceManagement_new.Actions;
using BRITEVEX.Machines.Slots.Games.Common.SlotState.Dto;

#endregion

namespace BRITEVEX.Machines.Games.Game487.Slot.WildsAdded
{
    public class HappyLionWildsAddedActionSource : FeatureActionSourceBase
    {
        /// <summary>
        /// Assigned in OnInitialize and null until then; AnimSetId hands it to
        /// AddChildToHolderAction when building each series.
        /// </summary>
        private ContainerNode _featureHolder;

        protected override void OnInitialize(IFeatureInitializeContext featureInitializeContext)
        {
            _featureHolder = ((AbstractNode) featureInitializeContext.RootScene).FindById<ContainerNode>("holder_feature");
        }

        protected override Dictionary<string, Func<IFeatureBuilderViewInfo, IActionFeatureContext, AbstractIntervalAction>> 
            FillAnimationSets()
        {
            return new Dictionary
                <string, Func<IFeatureBuilderViewInfo, IActionFeatureContext, AbstractIntervalAction>>
            {
                {"HappyLionWildsAddedAnimationSetId", AnimSetId}
            };
        }

        private AbstractIntervalAction AnimSetId(IFeatureBuilderViewInfo featureBuilderViewInfo,
            IActionFeatureContext featureContext)
        {
            // Actions added to a series builder run one after another, so disposal happens only
            // after the state machine has left "show" and been set to "default".
            IActionBuilder seriesBuilder = SeriesActionBuilder.CreateActionBuilder();
            ResourceReference resource = featureBuilderViewInfo.GetResourceReferenceByPath("slot/popups/wildAdded/scene.object");
            ControlNode animationNode = resource.Instance.FindById<ControlNode>("wildAdded");
            // Position data is taken for engine index 0 only.
            PositionOnReelsEngineDto positionOnReelsEngineDto = featureContext.PositionOnReelsDto.GetPositionOnReelsEngineDto(0);
            
            seriesBuilder.Add(new AddChildToHolderAction(_featureHolder, resource.Instance, true));
            // The lambda reads resource.Instance when the action runs, not when the series is
            // built.
            seriesBuilder.Add(new ChangePositionOnReelAction(positionOnReelsEngineDto, 0, 0, ()=> resource.Instance, true));            
            seriesBuilder.Add(new WaitStateAction("show", new StateMachineSource(() => animationNode.StateMachine)));
            seriesBuilder.Add(new ChangeStateAction("default", () => animationNode.StateMachine, false));
            seriesBuilder.Add(new DisposeResourceAction(resource));
            return seriesBuilder.Build();
        }
    }
}
