/*
 * Builds the animation that shows repeat-win amounts for the SweetTooth game. The base class asks
 * this override for the actions. It maps the number of repeat wins to an indicator state through
 * GetRepeatWinsIndicatorState and switches the indicator's state machine to the state named from
 * that value. In parallel, it writes each repeat-win amount into a text node whose name comes from
 * the win-amount pattern. The single-win layout and the multi-win layout use different text-node
 * indices, so that their nodes never overlap.
 */
using BRITEVEX.Machines.Slots.Games.Common.Actions.Builders;
using BRITEVEX.Machines.Slots.Games.Common.Features.RepeatWin;
using BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent;
using BRITEVEX.Machines.Slots.Games.Common.Features.Abstract;
using Monosyne.Actions.Interval;
using Monosyne.Scene.V3;
using System;
using BRITEVEX.AnimationActions.StateMachine;
using BRITEVEX.AnimationActions.Text;

namespace BRITEVEX.Machines.Games.Game502.Slot.RepeatWin
{
    class SweetToothRepeatWinActionSource : RepeatWinActionSource
    {
        /// <summary>
        /// Text-node index used when the indicator state is 1; only the first repeat win is shown,
        /// in node 0.
        /// </summary>
        private const int _singleRepeatWinTextIdx = 0;
        /// <summary>
        /// First text-node index for any other indicator state; the amounts fill nodes 1, 2 and so
        /// on.
        /// </summary>
        private const int _doubleRepeatWinTextIdx = 1;

        internal SweetToothRepeatWinActionSource(string featureAssetName, string indicatorStateNamePattern, string winAmountNamePattern, int maxRepeatWinVisibleIndicators, string winSoundName) : base(featureAssetName, indicatorStateNamePattern, winAmountNamePattern, maxRepeatWinVisibleIndicators, winSoundName)
        {
        }

        /// <summary>
        /// The state value decides both the indicator state name and how many amounts are written.
        /// The model's RepeatWins list must hold at least that many entries, because the loop
        /// indexes it directly. A state value of zero or less adds only the state change.
        /// </summary>
        protected override IActionBuilder BuildActionsForRepeatWinIndicatorState(IFeatureBuilderViewInfo featureBuilderViewInfo, string winAmountNamePattern, string indicatorStateNamePattern, ControlNode repeatWinIndication, ContainerNode rootScene)
        {
            // The actions run in parallel, so the indicator switches state while the amount texts
            // change.
            var actionBuilder = ParallelActionBuilder.CreateActionBuilder();
            var modelDto = (RepeatWinModelDto)featureBuilderViewInfo.CurrentFeatureViewDto;
            var repeatWinsSize = GetRepeatWinsIndicatorState(modelDto.RepeatWins.Count);
            // For example, a pattern "state_{0}" with a state value of 2 gives "state_2".
            var toRepeatWinIndicatorStateName = string.Format(indicatorStateNamePattern, repeatWinsSize);
            // The lambda resolves the state machine when the action runs, not when it is built.
            actionBuilder.Add(new ChangeStateAction(toRepeatWinIndicatorStateName, () => repeatWinIndication.StateMachine, false));
            if (repeatWinsSize == 1)
            {
                actionBuilder.Add(AddChangeTextToActionBuilder(_singleRepeatWinTextIdx, modelDto.RepeatWins[_singleRepeatWinTextIdx], rootScene, winAmountNamePattern));
            }
            else
            {
                // For example, with a state value of 2, RepeatWins[0] goes to node 1 and
                // RepeatWins[1] goes to node 2.
                for (var idx = 0; idx < repeatWinsSize; idx++)
                {
                    actionBuilder.Add(AddChangeTextToActionBuilder(_doubleRepeatWinTextIdx + idx, modelDto.RepeatWins[idx], rootScene, winAmountNamePattern));
                }
            }

            return actionBuilder;
        }

        /// <summary>
        /// Creates a change text action for a repeat win amount
        /// </summary>
        /// <param name="repeatWinTextIndex">Index which relates which repeat win text should change</param>
        /// <param name="repeatWinAmount">The repeat win amount</param>
        /// <param name="rootScene">The root node of the scene</param>
        /// <param name="winAmountNamePattern">The name of the Node that should be changed (with index)</param>
        /// <returns>The change text action</returns>
        private AbstractIntervalAction AddChangeTextToActionBuilder(
        int repeatWinTextIndex, double repeatWinAmount, ContainerNode rootScene, string winAmountNamePattern)
        {
            // The node is found once, while the action is built. The lambda below only returns
            // this captured node. The amount text is also formatted at build time.
            var repeatWinAmountText = rootScene.BfSearch<AbstractNode>(string.Format(winAmountNamePattern, repeatWinTextIndex));
            return new ChangeTextAction(TextFormatter.Format(repeatWinAmount), () => repeatWinAmountText, false);
        }

    }
}
