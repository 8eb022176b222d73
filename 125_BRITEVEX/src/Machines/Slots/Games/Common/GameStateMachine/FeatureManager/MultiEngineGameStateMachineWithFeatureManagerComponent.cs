/*
 * Multi-engine counterpart of the feature-manager game state machine component: it activates the
 * manageable feature in its constructor and updates feature managers on the slot-state init event
 * and before multisession response analysis. The availability provider and updater come from the
 * multi-engine service holder rather than from constructor parameters. The machine to build can be
 * chosen: InitData applies a configuration builder to this component, SetStateMachineFunc installs
 * a custom factory, and CreateGameStateMachine falls back to the extended machine when none is
 * set. Public factory methods build the other machine variants.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Monosyne.Ext;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Components;
using BRITEVEX.Machines.Slots.Components.MultiEngine;
using BRITEVEX.Machines.Slots.Games.Common.ExtendedStateMachine.Contracts;
using BRITEVEX.Machines.Slots.Games.Common.ExtendedStateMachine.GameStateMachine;
using BRITEVEX.Machines.Slots.Games.Common.Features;
using BRITEVEX.Machines.Slots.Games.Common.GameStateMachine;
using BRITEVEX.Machines.Slots.Games.Common.SlotState.Events;
using Core.Controllers.Infra.Events;
using ReelsEngine.BaseGame.StateMachine;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.Machines.Slots.Games.Common.CompositeTotalBet.Contracts;
using BRITEVEX.Machines.Slots.Games.Common.ExtendedStateMachine.GameStateMachine.Respin;
using BRITEVEX.Machines.Slots.Games.Common.ExtendedStateMachine.GameStateMachine.IdleToBeginFreeSpins;
using BRITEVEX.Machines.Slots.Games.Common.FeatureManager.Components;

namespace BRITEVEX.Machines.Slots.Games.Common.GameStateMachine.FeatureManager
{
    public class MultiEngineGameStateMachineWithFeatureManagerComponent : MultiEngineDataDrivenGameStateMachineWithValidatorComponent
    {
        public readonly IFeatureAvailabilityByIdProvider FeatureAvailabilityByIdProvider;
        protected readonly IFeatureManagersUpdater FeatureManagersUpdater;
        /// <summary>
        /// Factory used by CreateGameStateMachine; it stays null until SetStateMachineFunc runs or
        /// the first build installs the default, and it is public so it can also be assigned
        /// directly.
        /// </summary>
        public Func<GameStateMachine<SpinResponseEx>> CreateStateMachine;

        public MultiEngineGameStateMachineWithFeatureManagerComponent(
            ServiceComponentsHolder serviceComponentsHolder,
            MultiEngineServiceComponentsHolder multiEngineServiceComponentsHolder,
            IAnalyzeResponse featureBuilderComponent,
            ICompositeTotalBetValidator compositeTotalBetValidator,
            ICompositeTotalBetShowLowBalancePopup compositeTotalBetShowLowBalancePopup,
            IManageableFeatureProvider manageableFeatureProvider,
            ICommandFactory commandFactory, 
            FeatureManagerComponent featureManagerComponent)
            : base(
                serviceComponentsHolder,
                multiEngineServiceComponentsHolder,
                featureBuilderComponent,
                compositeTotalBetValidator,
                compositeTotalBetShowLowBalancePopup,
                commandFactory,
                featureManagerComponent)
        {
            // Both collaborators are read from the multi-engine holder, and the base constructor
            // is not given the updater here.
            FeatureAvailabilityByIdProvider = multiEngineServiceComponentsHolder.FeatureAvailabilityByIdProvider;
            FeatureManagersUpdater = multiEngineServiceComponentsHolder.FeatureManagersUpdater;

            manageableFeatureProvider.ActivateFeature();
        }

        protected override bool HandleEvent(IEvent e)
        {
            if (e is SlotStateInitEvent initEvent)
            {
                // Same ordering as the single-engine component: the updater runs first, then the
                // base handler.
                FeatureManagersUpdater.Update(initEvent.CurrentResponse);
            }

            return base.HandleEvent(e);
        }

        protected override async Task AnalyzeResponseTrackMultisession(SpinResponseEx currentResponse)
        {
            FeatureManagersUpdater.Update(currentResponse);

            await base.AnalyzeResponseTrackMultisession(currentResponse);
        }

        /// <summary>
        /// No base call is made; the builder receives this component, so the configuration data is
        /// applied to it.
        /// </summary>
        public override void InitData(Dictionary<string, object> data)
        {
            var builder = new MultiEngineGameStateMachineWithFeatureManagerConfigBuilder();
            builder.ApplyConfig(data, this);
        }

        public void SetStateMachineFunc(
            Func<Monosyne.Game, 
                Monosyne.IFramePulse, 
                ISpinRequestor<SpinResponseEx>, 
                IFeatureAvailabilityByIdProvider, 
                GameStateMachine<SpinResponseEx>> stateMachineFunc)
        {
            // The lambda reads Game, the frame pulse and the provider each time it is invoked, not
            // when it is set, so every build uses the values current at that moment.
            CreateStateMachine = () => stateMachineFunc.Invoke(Game, GameEnvironment.RootScene.GetFramePulse(), this,
                FeatureAvailabilityByIdProvider);
        }

        protected override GameStateMachine<SpinResponseEx> CreateGameStateMachine()
        {
            // Lazy default: the first build without a custom factory stores
            // CreateExtendedGameStateMachine, and later calls keep using it unless
            // SetStateMachineFunc replaces it.
            if (CreateStateMachine == null)
                CreateStateMachine = CreateExtendedGameStateMachine;

            return CreateStateMachine.Invoke();
        }

        public GameStateMachine<SpinResponseEx> CreateExtendedRespinGameStateMachine()
        {
            return new ExtendedRespinGameStateMachine<SpinResponseEx>(Game, GameEnvironment.RootScene.GetFramePulse(), this, FeatureAvailabilityByIdProvider);
        }

        public GameStateMachine<SpinResponseEx> CreateExtendedGameStateMachine()
        {
            return new ExtendedGameStateMachine<SpinResponseEx>(_game, GameEnvironment.RootScene.GetFramePulse(), this, FeatureAvailabilityByIdProvider);
        }

        public GameStateMachine<SpinResponseEx> CreateIdleToBeginFsGameStateMachine()
        {
            return new IdleToBeginFsGameStateMachine<SpinResponseEx>(_game, GameEnvironment.RootScene.GetFramePulse(), this, FeatureAvailabilityByIdProvider);
        }

        public GameStateMachine<SpinResponseEx> CreateSimpleGameStateMachine()
        {
            // The only variant here that is built without the feature availability provider.
            return new GameStateMachine<SpinResponseEx>(_game, GameEnvironment.RootScene.GetFramePulse(), this);
        }

        public GameStateMachine<SpinResponseEx> CreateIdleToBeginFsSimpleGameStateMachine()
        {
            return new IdleToBeginFsSimpleGameStateMachine<SpinResponseEx>(_game, GameEnvironment.RootScene.GetFramePulse(), this, FeatureAvailabilityByIdProvider);
        }
    }
}
