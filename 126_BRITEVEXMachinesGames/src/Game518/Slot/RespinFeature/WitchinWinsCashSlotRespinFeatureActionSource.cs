/*
 * Drives the respin counter display for the game 518 respin feature. OnInitialize finds the
 * container and every counter text node once. The change, recovery and end sets then work on those
 * cached nodes. UpdateRespinCounter, shared by change and recovery, switches the container state
 * and writes the count into each counter in parallel. EndSetFunc returns the container to its
 * default state.
 */
using System.Collections.Generic;
using Monosyne.Actions.Interval;
using Monosyne.Actions;
using BRITEVEX.AnimationActions.StateMachine;
using Monosyne.Scene.V3;
using BRITEVEX.AnimationActions;
using BRITEVEX.AnimationActions.Text;
using BRITEVEX.Machines.Slots.Games.Common.Actions.Builders;
using BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent;
using BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.Respins;

namespace BRITEVEX.Machines.Games.Game518.Slot.RespinFeature;

internal class WitchinWinsCashSlotRespinFeatureActionSource: CashSlotRespinFeatureActionSource
{
    private ControlNode _respinContainer;
    private IEnumerable<AbstractNode> _respinCounters;

    protected override void OnInitialize(IFeatureInitializeContext featureInitializeContext)
    {
        // The base initialization runs first, and the lookups below start from its TextContainer.
        base.OnInitialize(featureInitializeContext);
        _respinContainer = TextContainer.BfSearch<ControlNode>("free_spin");
        _respinCounters = _respinContainer.FindAllById<AbstractNode>("numm_fs");
    }

    protected override AbstractIntervalAction RespinIndicatorChangeText(bool isStart, int respinCount, bool allReelStoped)
    {
        // isStart and allReelStoped are ignored, so every call just shows respinCount.
        return UpdateRespinCounter(respinCount);
    }

    protected override AbstractIntervalAction RecoverySetFunc(IFeatureBuilderViewInfo featureBuilderViewInfo, IActionFeatureContext actionFeatureContext)
    {
        // This is a direct cast, so a different DTO type throws InvalidCastException.
        CashSlotRespinFeatureModelDto featureModel = (CashSlotRespinFeatureModelDto)featureBuilderViewInfo.CurrentFeatureViewDto;
        IActionBuilder actionBuilder = SeriesActionBuilder.CreateActionBuilder();

        actionBuilder.Add(UpdateRespinCounter(featureModel.RespinCount));
        return actionBuilder.Build();
    }

    private AbstractIntervalAction UpdateRespinCounter(int respinCount)
    {
        IActionBuilder actionBuilder = ParallelActionBuilder.CreateActionBuilder();
        string number = respinCount.ToString();
        // Only a count of exactly 1 picks the singular state: 1 gives rs_one with text "1", while
        // 0 or 3 give rs_many.
        string stateName = respinCount == 1 ? "rs_one" : "rs_many";

        actionBuilder.Add(new ChangeStateAction(stateName, () => _respinContainer.StateMachine, true));

        foreach (AbstractNode respinCounter in _respinCounters)
        {
            actionBuilder.Add(new ChangeTextAction(number, () => respinCounter));
        }
        
        return actionBuilder.Build();
    }

    protected override AbstractIntervalAction EndSetFunc(IFeatureBuilderViewInfo featureBuilderViewInfo, IActionFeatureContext actionFeatureContext)
    {
        return new SeriesAction(
            new ChangeStateAction("default", () => _respinContainer.StateMachine, false)
        );
    }
}
