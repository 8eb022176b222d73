#pragma warning disable 618

using BRITEVEX.Machines.Slots.Components;
using BRITEVEX.Machines.Slots.Components.Composite;
using BRITEVEX.Machines.Slots.Components.PopupsComponents.LobbyPopups;
using BRITEVEX.Machines.Slots.Games.Common;
using BRITEVEX.Machines.Slots.Games.Common.DataDrivenAnimationComponents;
using BRITEVEX.Machines.Slots.Games.Common.ExtendedStateMachine.Component;
using BRITEVEX.Machines.Slots.Games.Common.GameStateMachine.FeatureManager;
using BRITEVEX.Machines.Slots.Games.Common.SlotState;
using BRITEVEX.Machines.Slots.Info.FeatureBet;

namespace BRITEVEX.Machines.Slots.Info.FeatureManager
{
    class DefaultSlotWithFeatureManagerComponents : DataDrivenDefaultSlotWithFeatureBetComponents
    {
        public DefaultSlotWithFeatureManagerComponents(ComponentFactory controllerContext, Components.Infra.SlotContext slotContext = null) : base(controllerContext, slotContext)
        {
        }

        protected override void Register()
        {
            base.Register();

#if !ACTION_PLAN_BASED_CONFIG
            Replace(typeof(DataDrivenStateMachineWithValidatorComponent), typeof(GameStateMachineWithFeatureManagerComponent));
            Remove(typeof(EndBonusCompositeResponseEventHandler));
            Remove(typeof(IIgnoreBonusGame));
            AppendAs(typeof(BonusComponent), typeof(IIgnoreBonusGame));
            Remove(typeof(SlotStateComponent));
            Append(typeof(DefaultSlotStateComponent));
            Append(typeof(MinigameComponent));

            Replace(typeof(ReelEngineComponent), typeof(Components.DefaultReelsEngine.DefaultReelEngineComponent), true);
#endif

            InnerConfigure();
        }

        private void InnerConfigure()
        {
            Configure<NInRowPopupComponent>(c => c.ShowDuringFreeSpins = false);
        }
    }
}
