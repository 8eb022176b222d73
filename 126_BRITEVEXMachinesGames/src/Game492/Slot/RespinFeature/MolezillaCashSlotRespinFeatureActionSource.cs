/*
 * Mirrors the respin count into every bitmap text node with id "fs_counter". The counters are
 * collected in OnInitialize. Both the live indicator update and recovery build one parallel action
 * that sets each counter's text to the count. Recovery reads the count from the current view DTO,
 * which must be a CashSlotRespinFeatureModelDto or the cast throws.
 */
using System.Collections.Generic;
using BRITEVEX.AnimationActions.Text;
using BRITEVEX.Machines.Slots.Games.Common.Actions.Builders;
using BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.Respins;
using BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent;
using Monosyne.Actions.Interval;
using Monosyne.Scene.V3;

namespace BRITEVEX.Machines.Games.Game492.Slot.RespinFeature
{
    internal class MolezillaCashSlotRespinFeatureActionSource : CashSlotRespinFeatureActionSource
    {
        private IEnumerable<AbstractNode> _respinCounters;

        protected override void OnInitialize(IFeatureInitializeContext featureInitializeContext)
        {
            base.OnInitialize(featureInitializeContext);

            _respinCounters = featureInitializeContext.RootScene.FindAllById<BitmapTextNode>("fs_counter");
        }

        /// <summary>
        /// Ignores isStart and allReelStoped; the text depends only on respinCount.
        /// </summary>
        protected override AbstractIntervalAction RespinIndicatorChangeText(bool isStart, int respinCount, bool allReelStoped)
        {
            return UpdateRespinCounter(respinCount.ToString());
        }

        protected override AbstractIntervalAction RecoverySetFunc(IFeatureBuilderViewInfo featureBuilderViewInfo, IActionFeatureContext actionFeatureContext)
        {
            CashSlotRespinFeatureModelDto dto = (CashSlotRespinFeatureModelDto)featureBuilderViewInfo.CurrentFeatureViewDto;
            int respinCount = dto.RespinCount;
            return UpdateRespinCounter(respinCount.ToString());
        }

        private AbstractIntervalAction UpdateRespinCounter(string respinCount)
        {
            IActionBuilder actionBuilder = ParallelActionBuilder.CreateActionBuilder();

            foreach (AbstractNode respinCounter in _respinCounters)
            {
                // The foreach variable is new on each iteration, so each lambda returns its own
                // counter node.
                actionBuilder.Add(new ChangeTextAction(respinCount, () => respinCounter));
            }

            return actionBuilder.Build();
        }
    }
}
