// Stand-in written from the program's callers: BRITEVEX.Machines.Games.Game438.Slot.UnfortunateMonstersMultiEngineDataDrivenGameStateMachineComponent is used here but not held by this program.
using BRITEVEX;
using BRITEVEX.Machines;
using BRITEVEX.Machines.Slots;
using BRITEVEX.Machines.Slots.Games;
using BRITEVEX.Machines.Slots.Games.Common;
using BRITEVEX.Machines.Slots.Games.Common.GameStateMachine.FeatureManager;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Components.MultiEngine;
using BRITEVEX.Machines.Slots.Components;
using BRITEVEX.Machines.Slots.Games.Common.CompositeTotalBet.Contracts;
using BRITEVEX.Machines.Slots.Games.Common.ExtendedStateMachine.Contracts;
using BRITEVEX.Machines.Slots.Games.Common.ExtendedStateMachine.GameStateMachine.IdleToBeginFreeSpins;
using BRITEVEX.Machines.Slots.Games.Common.ExtendedStateMachine.GameStateMachine.Respin;
using BRITEVEX.Machines.Slots.Games.Common.ExtendedStateMachine.GameStateMachine;
using BRITEVEX.Machines.Slots.Games.Common.FeatureManager.Components;
using BRITEVEX.Machines.Slots.Games.Common.Features;
using BRITEVEX.Machines.Slots.Games.Common.GameStateMachine;
using BRITEVEX.Machines.Slots.Games.Common.SlotState.Events;
using Core.Controllers.Infra.Events;
using Monosyne.Ext;
using ReelsEngine.BaseGame.StateMachine;
using System.Collections.Generic;
using System.Threading.Tasks;
using System;

namespace BRITEVEX.Machines.Games.Game438.Slot
{
    public partial class UnfortunateMonstersMultiEngineDataDrivenGameStateMachineComponent : global::BRITEVEX.Machines.Slots.Games.Common.GameStateMachine.FeatureManager.MultiEngineGameStateMachineWithFeatureManagerComponent
    {
        /// <summary>
        /// Hands all eight dependencies to MultiEngineGameStateMachineWithFeatureManagerComponent
        /// in the order they are declared and keeps no field of its own, so everything this
        /// component does comes from the base. The argument named featureBuilderComponent is typed
        /// only as IAnalyzeResponse and reaches the base in that role. None of the parameters is
        /// optional, so every construction must supply the two service holders, both composite
        /// total bet helpers, the manageable feature provider, the command factory and the feature
        /// manager. If the base constructor's parameter list changes, this forwarding call must
        /// change with it, since the arguments are positional.
        /// </summary>
        public UnfortunateMonstersMultiEngineDataDrivenGameStateMachineComponent(ServiceComponentsHolder serviceComponentsHolder,
            MultiEngineServiceComponentsHolder multiEngineServiceComponentsHolder,
            IAnalyzeResponse featureBuilderComponent,
            ICompositeTotalBetValidator compositeTotalBetValidator,
            ICompositeTotalBetShowLowBalancePopup compositeTotalBetShowLowBalancePopup,
            IManageableFeatureProvider manageableFeatureProvider,
            ICommandFactory commandFactory, 
            FeatureManagerComponent featureManagerComponent) : base(serviceComponentsHolder, multiEngineServiceComponentsHolder, featureBuilderComponent, compositeTotalBetValidator, compositeTotalBetShowLowBalancePopup, manageableFeatureProvider, commandFactory, featureManagerComponent) { }
    }
}
