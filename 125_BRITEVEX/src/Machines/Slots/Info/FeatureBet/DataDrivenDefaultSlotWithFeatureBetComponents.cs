#pragma warning disable 618

using SF.Common.Controllers.Infra;
using BRITEVEX.Machines.Slots.Components.Infra;
using BRITEVEX.Machines.Slots.Components.Composite;
using BRITEVEX.Machines.Slots.Components;
using BRITEVEX.Machines.Slots.Games.Common;
using BRITEVEX.Machines.Slots.Games.Common.ExtendedStateMachine.Component;
using BRITEVEX.Machines.Slots.Games.Common.DataDrivenAnimationComponents;
using BRITEVEX.Machines.Slots.Games.Common.CompositeTotalBet;
using BRITEVEX.Machines.Slots.Games.Common.CompositeTotalBet.Contracts;
using BRITEVEX.Machines.Slots.Games.Common.SlotState;
using BRITEVEX.Machines.Slots.Components.FeatureBet;
using BRITEVEX.Machines.Slots.Components.MultiEngine;

namespace BRITEVEX.Machines.Slots.Info.FeatureBet
{
    [System.Obsolete("use DefaultSlotWithFeatureManagerComponents instead")]
    class DataDrivenDefaultSlotWithFeatureBetComponents : DataDrivenDefaultSlotComponents
    {
        public DataDrivenDefaultSlotWithFeatureBetComponents(ComponentFactory controllerContext, Components.Infra.SlotContext slotContext = null) : base(controllerContext, slotContext)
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

            Replace(typeof(DataDrivenGameStateMachineComponent), typeof(DataDrivenStateMachineWithValidatorComponent));

            Remove(typeof(DataDrivenRegularSpinAnimationComponentOld));
            Append(typeof(DataDrivenRegularSpinAnimationComponent));
#endif
        }
    }
}
