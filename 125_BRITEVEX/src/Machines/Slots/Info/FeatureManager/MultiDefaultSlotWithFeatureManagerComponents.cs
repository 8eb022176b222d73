#pragma warning disable 618

using BRITEVEX.Machines.Slots.Components;
using BRITEVEX.Machines.Slots.Components.Composite;
using BRITEVEX.Machines.Slots.Games.Common;
using BRITEVEX.Machines.Slots.Games.Common.DataDrivenAnimationComponents;
using BRITEVEX.Machines.Slots.Games.Common.ExtendedStateMachine.Component;
using BRITEVEX.Machines.Slots.Games.Common.GameStateMachine.FeatureManager;
using BRITEVEX.Machines.Slots.Info.FeatureBet;
using BRITEVEX.Machines.Slots.Components.PopupsComponents.LobbyPopups;
using BRITEVEX.Machines.Slots.Components.MultiEngine;
using BRITEVEX.Machines.Slots.Components.DefaultReelsEngine;
using BRITEVEX.Machines.Slots.Components.Infra;
using BRITEVEX.Machines.Slots.Games.Common.SlotState;

namespace BRITEVEX.Machines.Slots.Info.FeatureManager
{
    public class MultiDefaultSlotWithFeatureManagerComponents : MultiEngineDataDrivenDefaultSlotWithFeatureBetComponents
    {

        public MultiDefaultSlotWithFeatureManagerComponents(ComponentFactory controllerContext, Components.Infra.SlotContext slotContext = null) : base(controllerContext, slotContext)
        {
        }

        protected override void Register()
        {
            base.Register();

#if !ACTION_PLAN_BASED_CONFIG
            Replace(typeof(MultiEngineDataDrivenGameStateMachineWithValidatorComponent), typeof(MultiEngineGameStateMachineWithFeatureManagerComponent));
            Remove(typeof(EndBonusCompositeResponseEventHandler));
            Remove(typeof(IIgnoreBonusGame));
            AppendAs(typeof(BonusComponent), typeof(IIgnoreBonusGame));
            Remove(typeof(SlotStateComponent));
            Append(typeof(MultiEngineDefaultSlotStateComponent));
            Append(typeof(MinigameComponent));

            Replace(typeof(MultiEngineReelEngineComponent), typeof(DefaultMultiEngineReelEngineComponent), true);
#endif

            InnerConfigure();
        }

        private void InnerConfigure()
        {
            Configure<MultiEngineNInRowPopupComponent>(c => c.ShowDuringFreeSpins = false);
        }
    }
}
