#pragma warning disable 618

using BRITEVEX.Machines.Slots.Components;
using BRITEVEX.Machines.Slots.Components.FeatureBet;
using BRITEVEX.Machines.Slots.Components.MultiEngine;
using BRITEVEX.Machines.Slots.Components.Infra;
using BRITEVEX.Machines.Slots.Games.Common.CompositeTotalBet;
using BRITEVEX.Machines.Slots.Games.Common.CompositeTotalBet.Contracts;
using BRITEVEX.Machines.Slots.Games.Common.DataDrivenAnimationComponents;

namespace BRITEVEX.Machines.Slots.Info.FeatureBet
{
    [System.Obsolete("use MultiDefaultSlotWithFeatureManagerComponents instead")]
    public class MultiEngineDataDrivenDefaultSlotWithFeatureBetComponents : MultiEngineDataDrivenDefaultSlotComponents
    {
        public MultiEngineDataDrivenDefaultSlotWithFeatureBetComponents(ComponentFactory controllerContext, Components.Infra.SlotContext slotContext = null)
            : base(controllerContext, slotContext)
        {
        }

        protected override void Register()
        {
            base.Register();

#if !ACTION_PLAN_BASED_CONFIG
            Append(typeof(CompositeTotalBetValidatorComponent));
            SetAliases(typeof(CompositeTotalBetValidatorComponent), typeof(ICompositeTotalBetValidator));

            Append(typeof(CompositeTotalBetShowLowBalancePopupComponent));
            SetAliases(typeof(CompositeTotalBetShowLowBalancePopupComponent), typeof(ICompositeTotalBetShowLowBalancePopup));

            Replace(typeof(BalanceComponent), typeof(FeatureBetBalanceComponent), true);

            Replace(typeof(MultiEngineDataDrivenGameStateMachineComponent), typeof(MultiEngineDataDrivenGameStateMachineWithValidatorComponent));

            Remove(typeof(DataDrivenRegularSpinAnimationComponentOld));
            Append(typeof(DataDrivenRegularSpinAnimationComponent));
#endif
        }
    }
}
