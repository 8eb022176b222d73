/*
 * Builds the precog animation actions for game 518. OnInitialize finds the holder node in the root
 * scene once. FillAnimationSets then registers two builders under set ids taken from the
 * configuration. The delay builder reads a number from a text node in the precog resource and
 * returns a delay of that length. The animation builder attaches the resource instance to the
 * holder, waits on the witch node's show state, resets the node, detaches the instance and
 * disposes the resource. OnInitialize must run before the animation builder, because the holder it
 * attaches to is set there.
 */
using System;
using System.Collections.Generic;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Monosyne.Scene.V3;
using BRITEVEX.AnimationActions;
using BRITEVEX.AnimationActions.Hierarchy;
using BRITEVEX.AnimationActions.StateMachine;
using BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.Features;
using BRITEVEX.Machines.Slots.Games.Common.Features.Abstract;
using BRITEVEX.Machines.Slots.Games.Common.Features.Dto.MultiEngine;
using BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent;
using BRITEVEX.Machines.Slots.Games.Common.ResourceManagement_new;
using BRITEVEX.Machines.Slots.Games.Common.ResourceManagement_new.Actions;

namespace BRITEVEX.Machines.Games.Game518.Slot.Precog;

public class PrecogFeatureActionSource : FeatureActionSourceBase
{
    private ContainerNode _featureHolder;
    private ISlotComponents518Configuration _configuration;

    public PrecogFeatureActionSource(ISlotComponents518Configuration configuration)
    {
        _configuration = configuration;
    }

    protected override void OnInitialize(IFeatureInitializeContext featureInitializeContext)
    {
        // This is a direct cast, so any other context type throws InvalidCastException.
        CashSlotFeatureInitializeContext cashSlotFeatureInitializeContext = (CashSlotFeatureInitializeContext)featureInitializeContext;
        _featureHolder = cashSlotFeatureInitializeContext.RootScene.BfSearch<ContainerNode>(_configuration.PrecogHolderId);
    }

    protected override Dictionary<string, Func<IFeatureBuilderViewInfo, IActionFeatureContext, AbstractIntervalAction>> FillAnimationSets()
    {
        // Both set ids come from the configuration; if they were equal, this collection
        // initializer would throw on the duplicate key.
        return new Dictionary<string, Func<IFeatureBuilderViewInfo, IActionFeatureContext, AbstractIntervalAction>>
        {
            {_configuration.PrecogDelaySetId, OnPrecogDelay},
            {_configuration.PrecogAnimationSetId, OnPrecogAnimation}
        };
    }

    private AbstractIntervalAction OnPrecogDelay(IFeatureBuilderViewInfo featureBuilderViewInfo, IActionFeatureContext featureContext)
    {
        ResourceReference resource = featureBuilderViewInfo.GetResourceReferenceByPath(_configuration.PrecogResourcePath);
        TextRendererNode delayNode = resource.Instance.BfSearch<TextRendererNode>(_configuration.PrecogDelayNodeId);
        // The delay length is stored as text in the resource, so text that is not a number makes
        // Convert.ToInt32 throw.
        return new DelayAction(Convert.ToInt32(delayNode.TextLineRenderer.Text));
    }

    private AbstractIntervalAction OnPrecogAnimation(IFeatureBuilderViewInfo featureBuilderViewInfo, IActionFeatureContext featureContext)
    {
        ResourceReference resource = featureBuilderViewInfo.GetResourceReferenceByPath(_configuration.PrecogResourcePath);
        ControlNode animNode = resource.Instance.BfSearch<ControlNode>(_configuration.PrecogWitchNodeId);

        // The order matters: the wait and the state change need the instance to be in the scene,
        // and disposal comes last, after the instance is detached.
        return new SeriesAction(
            // add feature to scene
            new AddChildToHolderAction(_featureHolder, resource.Instance),
            // wait end of precog(witch)animation
            new WaitStateAction("show", new StateMachineSource(() => animNode.StateMachine)),
            // freeze last state of animation
            new ChangeStateAction("default", () => animNode.StateMachine, false),
            // remove feature from scene
            new RemoveChildFromHolderAction(resource.Instance),
            // dispose resources of feature
            new DisposeResourceAction(resource)
        );
    }
}
